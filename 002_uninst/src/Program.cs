using System;
using System.IO;
using System.Windows.Forms;

namespace Setup
{
    static class Program
    {
        /// <summary>
        /// Started by the uninstall entry's UninstallString, with "U|DefaultDir|ProductType|ProductId"
        /// as its argument.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            ReadArgs(args);
            Application.Run(new FrmMain());
        }

        /// <summary>
        /// Sets CurrRunType and CurrProInfo from the argument; without it CurrProInfo stays null.
        /// </summary>
        internal static void ReadArgs(string[] args)
        {
            string[] arr = args.Length > 0 ? args[0].Split('|') : new string[0];
            if (arr.Length > 3 && arr[0] == "U")
            {
                GlobalParam.CurrRunType = RunType.UnInstall;
                var productInfo = new ProductInfo() { DefaultDir = arr[1], ProductType = arr[2], ProductId = arr[3] };

                // The ProductCode values are the product ids; the installer gives any other id
                // TianDian.
                int id;
                productInfo.Code = int.TryParse(productInfo.ProductId, out id) && id > (int)ProductCode.SiXun && Enum.IsDefined(typeof(ProductCode), id) ? (ProductCode)id : ProductCode.TianDian;

                var registry = RegistryHelper.OpenRegistry(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + productInfo.DefaultDir, false, true, true);
                if (registry != null)
                {
                    productInfo.InstallPath = registry.GetValue("InstallLocation", "") as string;
                    registry.Close();
                }
                if (string.IsNullOrWhiteSpace(productInfo.InstallPath))
                {
                    productInfo.InstallPath = AppDomain.CurrentDomain.BaseDirectory;
                }

                string configPath = Path.Combine(productInfo.InstallPath, "config.json");
                if (File.Exists(configPath))
                {
                    productInfo.Version = GlobalParam.GetConfigValue(File.ReadAllText(configPath).ToLower(), "productver");
                }
                GlobalParam.CurrProInfo = productInfo;
            }
        }
    }
}
