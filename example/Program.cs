using System;
using System.Configuration;

namespace Sekolah
{
    public class Program
    {
        /// <summary>
        /// Saves VALUE under KEY when both are given, then prints the setting saved under KEY.
        /// </summary>
        public static int Main(string[] args)
        {
            try
            {
                if (args.Length > 1)
                {
                    AppConfig.AddUpdateAppSettings(args[0], args[1]);
                }
                Console.WriteLine(AppConfig.ReadSetting(args[0]));
                return 0;
            }
            catch (ConfigurationErrorsException e)
            {
                Console.WriteLine(e.Message);
                return 1;
            }
        }
    }
}
