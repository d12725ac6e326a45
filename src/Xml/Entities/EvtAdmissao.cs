/*
 * Binds evtAdmissao: Id from its Id attribute through the '@Id' key, plus Trabalhador and Vinculo.
 */
using Newtonsoft.Json;

namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class EvtAdmissao
    {
        [JsonProperty("@Id")]
        public string Id { get; set; }
        public Trabalhador Trabalhador { get; set; }
        public Vinculo Vinculo { get; set; }
    }
}
