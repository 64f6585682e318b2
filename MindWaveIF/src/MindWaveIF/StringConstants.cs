namespace MindWaveIF
{
    /// <summary>
    /// Key names for sample dictionaries; these must match the values in MWreader.signalNames.
    /// BlinkStrength has no entry there, so it is never filled.
    /// </summary>
    public static class StringConstants
    {
        public const string PoorSignal = "PoorSignal";
        public const string EegPowerDelta = "EegPowerDelta";
        public const string EegPowerTheta = "EegPowerTheta";
        public const string EegPowerAlpha1 = "EegPowerAlpha1";
        public const string EegPowerAlpha2 = "EegPowerAlpha2";
        public const string EegPowerBeta1 = "EegPowerBeta1";
        public const string EegPowerBeta2 = "EegPowerBeta2";
        public const string EegPowerGamma1 = "EegPowerGamma1";
        public const string EegPowerGamma2 = "EegPowerGamma2";
        public const string Attention = "Attention";
        public const string Meditation = "Meditation";
        public const string BlinkStrength = "BlinkStrength";

    }
}
