namespace Setup
{
    /// <summary>
    /// The product being installed or removed, as read from config.json and the uninstall entry.
    /// </summary>
    public class ProductInfo
    {
        public string ProductType { get; set; }

        public string ProductId { get; set; }

        /// <summary>
        /// yyyyMMdd, from productver in config.json.
        /// </summary>
        public string Version { get; set; }

        public string CompanyName { get; set; }

        public ProductCode Code { get; set; }

        /// <summary>
        /// Folder name under the chosen path, and the name of the uninstall entry.
        /// </summary>
        public string DefaultDir { get; set; }

        public string APPName { get; set; }

        public string InstallPath { get; set; }

        /// <summary>
        /// The program file, the one GlobalParam.CreateLnk points the shortcut at.
        /// </summary>
        public string EXEName { get; } = "JalviNoPOS.exe";

        public bool IsAutoStart { get; set; }
    }
}
