/*
 * Binds evtTSVInicio: Id from the '@Id' attribute key, plus the trabalhador and infoTSVInicio
 * blocks, matched case-insensitively.
 */
using Newtonsoft.Json;

namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class EvtTSVInicio
    {
        [JsonProperty("@Id")]
        public string Id { get; set; }
        public Trabalhador Trabalhador { get; set; }
        public InfoTSVInicio InfoTsvInicio { get; set; }
    }
}
