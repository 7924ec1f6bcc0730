using System.Collections.Generic;
using ZennoVio.DominioProblema.Entidades;

namespace ZennoVio.Utilitarios
{
    public static class UtlPermissao
    {
        /// <summary>The releases of the logged user, as the store holds them now (none when the user is unknown).</summary>
        public static List<LiberacaoUsuario> Liberacoes
        {
            get
            {
                Usuario usuario = UtlGeral.ObterUsuarioLogado();
                return usuario == null ? new List<LiberacaoUsuario>() : usuario.Liberacoes;
            }
        }
    }
}
