using Newtonsoft.Json;
using SabreComum.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.DominioProblema.Constantes;
using SabreFramework.Seguranca.Contexto;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.FachadaPersistencia.Cadastros;

namespace ZennoVio.Utilitarios
{
    public static class UtlGeral
    {
        private static readonly JsonSerializerSettings configuracaoClone = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.All,
            ObjectCreationHandling = ObjectCreationHandling.Replace
        };

        /// <summary>A deep copy of the object (its public properties, with their runtime types).</summary>
        public static object CriarClone(object objeto)
        {
            return JsonConvert.DeserializeObject(JsonConvert.SerializeObject(objeto, configuracaoClone), configuracaoClone);
        }

        /// <summary>The user of the session's credential, or null when the store has none with that code.</summary>
        public static Usuario ObterUsuarioLogado()
        {
            return new FachadaUsuario().ObterUsuario(ContextoPrincipal.Principal.Credencial.Codigo);
        }

        /// <summary>The code of the session's company.</summary>
        public static long ObterCodigoEmpresaLogada()
        {
            return ContextoPrincipal.Principal.Sessao.ObtenhaItem<IEmpresa>(ConstantesSabre.ObtenhaInstancia().EmpresaLogada).Codigo;
        }
    }
}
