/*
 * Binds the eSocial root. Xmlns takes the xmlns attribute, whose last two path segments name the
 * event and version. Each event property stays null unless its element is present.
 */
using Newtonsoft.Json;

namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class ESocial
    {
        [JsonProperty("@xmlns")]
        public string Xmlns { get; set; }
        public EvtAdmissao EvtAdmissao { get; set; }
        public EvtAltCadastral EvtAltCadastral { get; set; }
        public EvtAltContratual EvtAltContratual { get; set; }
        public EvtTSVInicio EvtTSVInicio { get; set; }
        public EvtTSVAltContr EvtTSVAltContr { get; set; }
        public EvtTSVTermino EvtTSVTermino { get; set; }
    }
}
