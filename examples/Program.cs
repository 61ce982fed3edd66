// A short program that uses the Simulator API the way a user of the library does.
using System;
using System.Linq;
using LordaLor;

class Program
{
    static void Main()
    {
        IManikin manikin = Tools.CreateManikin();
        manikin.Initialize();
        // Connect's result is printed directly, and the lambda receives a bool that this handler
        // reports as whether the connection was lost by a kick.
        Console.WriteLine("Connect(\"localhost\"): " + manikin.Connect("localhost", lostByKick => Console.WriteLine("Connection lost, kicked: " + lostByKick)));
        Console.WriteLine("Manikin type: " + manikin.GetManikinType());

        IParameterModelDouble heartRate = manikin.GetParameterModelDouble("HeartRate");
        Console.WriteLine("HeartRate: " + heartRate.Value + " (" + heartRate.Description + ", " + heartRate.MinValue + ".." + heartRate.MaxValue + ")");

        IParameterAppValue<double> ecgRate = manikin.GetParameterAppValue<double>("Zalrevel.Response.Ecg.HeartRate_bpm");
        // The handler is attached before Value is set on the next line, so that assignment can
        // raise it; sender is cast back to read the new value.
        ecgRate.ValueChanged += (sender, e) => Console.WriteLine("ValueChanged: " + ((IParameterAppValue<double>)sender).Value);
        ecgRate.Value = 120;

        // Subscribing before TriggerEvent lets this handler see any log entries added while the
        // event is processed.
        manikin.SessionLogChanged += (sender, e) =>
        {
            foreach (LordaLor.SessionLog.LogElementType entry in e.NewItems)
            {
                Console.WriteLine("New session log entry: " + Tools.ToXml(entry));
            }
        };
        manikin.TriggerEvent("Zalrevel.Event.Defibrillation.Shock", new[] { "200" });

        // Single throws unless the returned list holds exactly one item, which fits passing a
        // single event name.
        Console.WriteLine("Event count: " + manikin.GetEventInfoList(new[] { "Zalrevel.Event.Defibrillation.Shock" }).Single().Count);
        manikin.Disconnect();
        Console.WriteLine("IsConnected after Disconnect: " + manikin.IsConnected);
    }
}
