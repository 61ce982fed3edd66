/*
 * Names three stomach distention states, with DISABLED (value zero) as the default.
 */
namespace LordaLor.Scenario
{
    public enum StomachDistentionEnum
    {
        DISABLED, ENABLED, INFLATED
    }
}
