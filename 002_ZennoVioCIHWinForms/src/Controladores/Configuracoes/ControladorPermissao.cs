using System.Collections.Generic;
using System.Linq;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.FachadaPersistencia.Cadastros;

namespace ZennoVio.Controladores.Configuracoes
{
    /// <summary>Whether a user holds a release (an action within a function).</summary>
    public class ControladorPermissao
    {
        public static bool PossuiLiberacao(List<LiberacaoUsuario> liberacoes, EPermissaoFuncionalidade funcionalidade, EPermissaoLiberacao liberacao)
        {
            return liberacoes != null && liberacoes.Any(l => l.Funcionalidade == funcionalidade && l.Liberacoes.Contains(liberacao));
        }

        /// <summary>
        /// Checks the user's own releases only. When <paramref name="solicitarLiberacao"/> is true
        /// the refusal tells the user to ask an authorised user (TelaSolicitacaoPermissao does the asking).
        /// </summary>
        public Retorno ValidarPermissao(long codigoUsuario, EPermissaoFuncionalidade funcionalidade, EPermissaoLiberacao liberacao, bool solicitarLiberacao)
        {
            Usuario usuario = new FachadaUsuario().ObterUsuario(codigoUsuario);
            if (usuario != null && PossuiLiberacao(usuario.Liberacoes, funcionalidade, liberacao))
                return new Retorno(true);
            return new Retorno(false, solicitarLiberacao ? "Usuário sem liberação. Solicite a liberação a um usuário autorizado." : "Usuário sem liberação.");
        }

        /// <summary>Grants the release on behalf of another user, who must give the right password and hold it.</summary>
        public Retorno Autorizar(long codigoUsuario, string senha, EPermissaoFuncionalidade funcionalidade, EPermissaoLiberacao liberacao)
        {
            Usuario usuario = new FachadaUsuario().ObterUsuario(codigoUsuario);
            if (usuario == null || usuario.Senha != senha)
                return new Retorno(false, "Usuário ou senha inválidos!");
            if (!PossuiLiberacao(usuario.Liberacoes, funcionalidade, liberacao))
                return new Retorno(false, "O usuário " + usuario.Nome + " não possui esta liberação!");
            return new Retorno(true);
        }
    }
}
