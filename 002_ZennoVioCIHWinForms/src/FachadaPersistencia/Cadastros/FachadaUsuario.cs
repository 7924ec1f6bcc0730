using SabreFramework.DataAccess;
using ZennoVio.DominioProblema.Entidades;

namespace ZennoVio.FachadaPersistencia.Cadastros
{
    /// <summary>The ERP's users ("Usuario.json"); no screen of this program changes them.</summary>
    public class FachadaUsuario
    {
        /// <summary>The user with the code, or null.</summary>
        public Usuario ObterUsuario(long codigo)
        {
            return new ColecaoDocumentos<Usuario>().ObterPorCodigo(codigo);
        }
    }
}
