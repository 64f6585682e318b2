/*
 * Gives names to single-byte codes; each member's value is the code itself.
 */
namespace MindWaveIF
{
    public enum MWcode
    {
        POOR_SIGNAL = 0x02,
        ATTENTION = 0x04,
        MEDITATION = 0x05,
        EXCODE = 0x55,
        EEG_POWER = 0x83,
        BLINK = 0x16,
        HEADSET_ID = 0x7F
    };
}
