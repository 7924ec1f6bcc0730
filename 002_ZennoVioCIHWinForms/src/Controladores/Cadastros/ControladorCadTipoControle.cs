/*
 * Handles the control-type register: saving and deleting go through a generic FachadaCadastro
 * typed to TipoControle. Searches go to CtrlConsultaCadastros, which serves whatever register the
 * filter names.
 */
using System.Collections.Generic;
using SabreFramework.DominioProblema;
using ZennoVio.Controladores.Consultas;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.FachadaPersistencia.Cadastros;

namespace ZennoVio.Controladores.Cadastros
{
    public class ControladorCadTipoControle
    {
        /// <summary>
        /// Each controller builds its own facade and gives it the register's display name.
        /// </summary>
        private readonly FachadaCadastro<TipoControle> fachada = new FachadaCadastro<TipoControle>("Tipo de Controle");

        public Retorno Salvar(TipoControle tipoControle, ETipoCRUD tipo)
        {
            return fachada.Salvar(tipoControle, tipo);
        }

        public Retorno Excluir(TipoControle tipoControle)
        {
            return fachada.Excluir(tipoControle.Codigo);
        }

        /// <summary>Searches the register the filter names (any kind, see CtrlConsultaCadastros).</summary>
        public List<RetornoConsulta> ConsultarCadastro(FiltrosConsulta filtros)
        {
            return new CtrlConsultaCadastros().Consultar(filtros);
        }
    }
}
