/*
 * Binds one dmDev: its InfoRRA, and its IdeEstabLot groups read as a list whether one or many.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using QUADARIO.Payroll.eSocial.Import.Util;

namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class DmDev
    {
        public InfoRRA InfoRRA { get; set; }
        [JsonConverter(typeof(SingleOrListConverter))]
        public List<IdeEstabLot> IdeEstabLot { get; set; }
    }
}
