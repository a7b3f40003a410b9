using Packaging_Tool.classes;
using System.Collections.Generic;

namespace Packaging_Tool.global
{
    /// <summary>
    /// The lists that the pick-list windows fill when they load and walk on Apply.
    /// </summary>
    internal static class GlobalData
    {
        public static List<Appx> appx_list = new List<Appx>();
        public static List<DisableServices> service_list = new List<DisableServices>();
        public static List<GPOSettings> gpo_list = new List<GPOSettings>();
    }
}
