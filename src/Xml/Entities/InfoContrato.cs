/*
 * Binds infoContrato; observacoes and treiCap each read as a list, so one occurrence and several
 * give the same shape.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using QUADARIO.Payroll.eSocial.Import.Util;

namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class InfoContrato
    {
        [JsonConverter(typeof(SingleOrListConverter))]
        public List<Observacoes> Observacoes { get; set; }
        [JsonConverter(typeof(SingleOrListConverter))]
        public List<TreiCap> TreiCap { get; set; }
    }
}
