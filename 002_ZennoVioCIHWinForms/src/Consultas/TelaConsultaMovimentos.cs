/*
 * Fixes the generic lookup to movements: every search is CtrlConsultaMovimentos.Consultar, and
 * consulta says which movement kind to list.
 */
using ZennoVio.Controladores.Consultas;
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.CIH_WinForms.Consultas
{
    /// <summary>Lookup over the movements (CtrlConsultaMovimentos).</summary>
    public class TelaConsultaMovimentos : TelaConsultaRegistros
    {
        public TelaConsultaMovimentos(EConsultaIndustria consulta)
            : base(consulta, new CtrlConsultaMovimentos().Consultar, "Consulta de Movimentos")
        {
        }
    }
}
