/*
 * Names two uterus massage responses, with NO_RESPONSE (value zero) as the default.
 */
namespace LordaLor.Scenario
{
    public enum UterusMassageResponseEnum
    {
        NO_RESPONSE, CONTINOUS_FIRMING
    }
}
