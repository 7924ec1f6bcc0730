using System.Collections.Generic;
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Entidades
{
    /// <summary>A user of the ERP and the releases that user holds.</summary>
    public class Usuario
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }
        public string Login { get; set; }
        public string Senha { get; set; }
        public List<LiberacaoUsuario> Liberacoes { get; set; } = new List<LiberacaoUsuario>();
    }

    /// <summary>The actions a user may take within one function.</summary>
    public class LiberacaoUsuario
    {
        public EPermissaoFuncionalidade Funcionalidade { get; set; }
        public List<EPermissaoLiberacao> Liberacoes { get; set; } = new List<EPermissaoLiberacao>();
    }
}
