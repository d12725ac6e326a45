/*
 * Binds alteracao: its change date, and DadosTrabalhador from the dadosTrabalhador element.
 */
namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class Alteracao
    {
        public string DtAlteracao { get; set; }
        public Trabalhador DadosTrabalhador { get; set; }
    }
}
