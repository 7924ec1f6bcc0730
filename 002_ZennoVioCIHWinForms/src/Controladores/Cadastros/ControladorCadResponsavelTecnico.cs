using System.Collections.Generic;
using SabreFramework.DominioProblema;
using ZennoVio.Controladores.Consultas;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.FachadaPersistencia.Cadastros;

namespace ZennoVio.Controladores.Cadastros
{
    public class ControladorCadResponsavelTecnico
    {
        private readonly FachadaCadastro<ResponsavelTecnico> fachada = new FachadaCadastro<ResponsavelTecnico>("Responsável Técnico");

        /// <summary>Inserts or changes the record; CodigoRegistro carries its code either way.</summary>
        public Retorno Salvar(ResponsavelTecnico responsavel, ETipoCRUD tipo)
        {
            return fachada.Salvar(responsavel, tipo);
        }

        public Retorno Excluir(ResponsavelTecnico responsavel)
        {
            return fachada.Excluir(responsavel.Codigo);
        }

        /// <summary>The record with the code, or an empty one (code 0) when there is none.</summary>
        public ResponsavelTecnico ObterResponsavelTecnico(long codigo)
        {
            return fachada.Obter(codigo) ?? new ResponsavelTecnico();
        }

        /// <summary>Searches the register the filter names (any kind, see CtrlConsultaCadastros).</summary>
        public List<RetornoConsulta> ConsultarCadastro(FiltrosConsulta filtros)
        {
            return new CtrlConsultaCadastros().Consultar(filtros);
        }
    }
}
