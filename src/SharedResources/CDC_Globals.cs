namespace SharedResources
{
    public static class CDC_Globals
    {
        public static class CDC_Strings
        {
            /// <summary>
            /// Registry subkey, under HKEY_CURRENT_USER, that holds the console information.
            /// </summary>
            public const string STR_CDC_InfoKey = @"Software\CDC\ConsoleInfo";

            /// <summary>
            /// Name of the registry value that holds the console type.
            /// </summary>
            public const string STR_CDC_ConsoleType = "ConsoleType";
        }
    }
}
