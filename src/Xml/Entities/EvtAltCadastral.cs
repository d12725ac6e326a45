/*
 * Binds evtAltCadastral: Id from the '@Id' attribute key, and the alteracao block.
 */
using Newtonsoft.Json;

namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class EvtAltCadastral
    {
        [JsonProperty("@Id")]
        public string Id { get; set; }
        public Alteracao Alteracao { get; set; }
    }
}
