/*
 * Has no properties, so each remunOutrEmpr element only adds a list entry.
 */
namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class RemunOutrEmpr
    {
    }
}
