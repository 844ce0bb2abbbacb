using System;
using System.Globalization;

namespace NFS_e_Abrasf_Lib
{
    /// <summary>
    /// Formats used in the XML written by XmlBinder: decimals with a point, dates as xsd:dateTime.
    /// </summary>
    public static class Extensions
    {
        public static string dec2str(this decimal valor, int casas = 2)
        {
            return valor.ToString("F" + casas, CultureInfo.InvariantCulture);
        }

        public static string date2str(this DateTime data)
        {
            return data.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
