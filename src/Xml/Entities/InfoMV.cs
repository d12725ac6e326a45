/*
 * Binds infoMV; remunOutrEmpr reads as a list whether it occurs once or several times.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using QUADARIO.Payroll.eSocial.Import.Util;

namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class InfoMV
    {
        [JsonConverter(typeof(SingleOrListConverter))]
        public List<RemunOutrEmpr> RemunOutrEmpr { get; set; }
    }
}
