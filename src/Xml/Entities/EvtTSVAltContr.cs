/*
 * Binds evtTSVAltContr: Id from the '@Id' attribute key, and the infoTSVAlteracao block.
 */
using Newtonsoft.Json;

namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class EvtTSVAltContr
    {
        [JsonProperty("@Id")]
        public string Id { get; set; }
        public InfoTSVAlteracao InfoTSVAlteracao { get; set; }
    }
}
