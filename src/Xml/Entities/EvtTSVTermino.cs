/*
 * Binds evtTSVTermino: Id from the '@Id' attribute key, and infoTSVTermino.
 */
using Newtonsoft.Json;

namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class EvtTSVTermino
    {
        [JsonProperty("@Id")]
        public string Id { get; set; }
        public InfoTSVTermino InfoTSVTermino { get; set; }
    }
}
