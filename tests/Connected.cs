using LordaLor;
using Xunit;

// The stand-in simulator and the client library are one per process: run the tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    static class Connected
    {
        /// <summary>A manikin as a program creates it: initialized and connected to the simulator on this machine.</summary>
        public static IManikin Manikin()
        {
            IManikin manikin = Tools.CreateManikin();
            manikin.Initialize();
            // Connect reports failure by returning false, so the assert makes a failed connection
            // stop the test here.
            Assert.True(manikin.Connect("localhost", null));
            return manikin;
        }
    }
}
