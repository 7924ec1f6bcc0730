using ZennoVio.Controladores.Consultas;
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.CIH_WinForms.Consultas
{
    /// <summary>Lookup over the registers (CtrlConsultaCadastros).</summary>
    public class TelaConsultaCadastros : TelaConsultaRegistros
    {
        /// <param name="selecao">true when a field of another screen is being filled (a pick), false for a register's own search.</param>
        public TelaConsultaCadastros(EConsultaIndustria consulta, bool selecao)
            : base(consulta, new CtrlConsultaCadastros().Consultar, selecao ? "Selecionar Cadastro" : "Consulta de Cadastros")
        {
        }
    }
}
