namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// Values of the WMSProfile ...ScanEachOptions settings (0 = not set).
    /// </summary>
    public static class ScanEachOption
    {
        public const int UseDefaultSetting = 1;
        public const int ScanBoth = 3;
    }

    /// <summary>
    /// Values of the WMSProfile off/optional/required settings (0 = off, 1 = optional).
    /// </summary>
    public static class GenericOption
    {
        /// <summary>
        /// Value 2 of an off/optional/required setting, compared directly against the profile
        /// value.
        /// </summary>
        public const int Required = 2;
    }

    /// <summary>
    /// Values of WMSProfile.AllowPurchaseOrderPromptUOM (0 = no unit of measure prompt).
    /// </summary>
    public static class UnitOfMeasurePromptOption
    {
        public const int None = 0;
    }
}
