namespace QUADARIO.Payroll.eSocial.Import.Enums
{
    /// <summary>
    /// Names match the event segment of the eSocial namespace, which SetEvt parses case-sensitively;
    /// NotRecognized comes first so that a failed parse leaves it as the default.
    /// </summary>
    public enum TypeEvent
    {
        NotRecognized,
        evtAdmissao,
        evtAltCadastral,
        evtAltContratual,
        evtTSVInicio,
        evtTSVAltContr,
        evtTSVTermino
    }
}
