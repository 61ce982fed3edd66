/*
 * Names four urine flow modes, with OFF (value zero) as the default.
 */
namespace LordaLor.Scenario
{
    public enum UrineFlowEnum
    {
        OFF, NORMAL, POLYURIA, MICTURITION
    }
}
