// Stand-in for the maker's framework: prepares the principal and the active connection for code
// that runs outside a signed-in session (services, synchronizers).
using SabreFramework.DataAccess;
using SabreFramework.Seguranca.Contexto;
using SabreFramework.Seguranca.Interfaces;

namespace SabreFramework.Integracao
{
    public interface IPreparadorContextoPrincipalInterop
    {
        ICredencial Credencial { get; set; }
        void AdicioneItemContextoPrincipal(string chave, object valor);
        void DefinaConexaoAtiva(string codigoEmpresa);
    }

    public class PreparadorContextoPrincipalInterop : IPreparadorContextoPrincipalInterop
    {
        /// <summary>Setting the credential starts a new principal with an empty session.</summary>
        public ICredencial Credencial
        {
            get { return ContextoPrincipal.Principal == null ? null : ContextoPrincipal.Principal.Credencial; }
            set { ContextoPrincipal.Principal = new Principal(value); }
        }

        public void AdicioneItemContextoPrincipal(string chave, object valor)
        {
            ContextoPrincipal.Principal.Sessao.AdicioneItem(chave, valor);
        }

        /// <summary>Points the document store at the company's folder.</summary>
        public void DefinaConexaoAtiva(string codigoEmpresa)
        {
            ConexaoDocumentos.EmpresaAtiva = codigoEmpresa;
        }
    }
}
