/*
 * Binds infoRRA; ideAdv reads as a list whether it occurs once or several times.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using QUADARIO.Payroll.eSocial.Import.Util;

namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class InfoRRA
    {
        [JsonConverter(typeof(SingleOrListConverter))]
        public List<IdeAdv> IdeAdv { get; set; }
    }
}
