// Stand-in for the maker's framework: credentials, the principal and its session. Sign-in is not
// rebuilt; the programs put the credential and the logged company here themselves.
using System.Collections.Generic;
using SabreFramework.Seguranca.Interfaces;

namespace SabreFramework.Seguranca.Interfaces
{
    public interface ICredencial
    {
        long Codigo { get; set; }
        string Login { get; }
        string Senha { get; }
    }

    public interface ISessao
    {
        T ObtenhaItem<T>(string chave);
        void AdicioneItem(string chave, object valor);
    }

    public interface IPrincipal
    {
        ICredencial Credencial { get; }
        ISessao Sessao { get; }
    }
}

namespace SabreFramework.Seguranca.Autenticacao
{
    public class Credencial : ICredencial
    {
        public Credencial(string login, string senha)
        {
            Login = login;
            Senha = senha;
        }

        public long Codigo { get; set; }
        public string Login { get; private set; }
        public string Senha { get; private set; }
    }
}

namespace SabreFramework.Seguranca.Contexto
{
    public class Sessao : ISessao
    {
        private readonly Dictionary<string, object> itens = new Dictionary<string, object>();

        /// <summary>The item stored under the key, or default(T) when there is none.</summary>
        public T ObtenhaItem<T>(string chave)
        {
            object valor;
            return itens.TryGetValue(chave, out valor) ? (T)valor : default(T);
        }

        public void AdicioneItem(string chave, object valor)
        {
            itens[chave] = valor;
        }
    }

    public class Principal : IPrincipal
    {
        public Principal(ICredencial credencial)
        {
            Credencial = credencial;
            Sessao = new Sessao();
        }

        public ICredencial Credencial { get; private set; }
        public ISessao Sessao { get; private set; }
    }

    /// <summary>The principal of the running program (one per process).</summary>
    public static class ContextoPrincipal
    {
        public static IPrincipal Principal { get; set; }
    }
}
