namespace QUADARIO.Payroll.eSocial.Import.Enums
{
    /// <summary>
    /// Layout versions as the last segment of the eSocial namespace spells them.
    /// </summary>
    public enum VersaoEsocial
    {
        v_S_01_00_00,
        v_S_01_01_00,
        v_S_01_02_00,
        v_S_01_03_00,
        UNQUALIFIED
    }
}
