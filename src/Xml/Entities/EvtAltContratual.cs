/*
 * Binds evtAltContratual: Id from the '@Id' attribute key, and the altContratual block.
 */
using Newtonsoft.Json;

namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class EvtAltContratual
    {
        [JsonProperty("@Id")]
        public string Id { get; set; }
        public AltContratual AltContratual { get; set; }
    }
}
