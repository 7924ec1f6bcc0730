// Stand-in for the maker's data-access framework (the ERP's database is not here): a document
// store that keeps each kind of record as one JSON file in a folder per company.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace SabreFramework.DataAccess
{
    /// <summary>Where the store lives: the root folder (app setting "DiretorioDados") and the active company.</summary>
    public static class ConexaoDocumentos
    {
        private static string diretorioRaiz;

        public static string DiretorioRaiz
        {
            get { return diretorioRaiz ?? (diretorioRaiz = ConfigurationManager.AppSettings["DiretorioDados"] ?? "Dados"); }
            set { diretorioRaiz = value; }
        }

        /// <summary>Code of the company whose folder the collections read and write.</summary>
        public static string EmpresaAtiva { get; set; }

        public static string PastaEmpresa(string codigoEmpresa)
        {
            return Path.Combine(DiretorioRaiz, codigoEmpresa ?? "");
        }

        internal static readonly JsonSerializerSettings Configuracao = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            Formatting = Formatting.Indented,
            ObjectCreationHandling = ObjectCreationHandling.Replace
        };
    }

    /// <summary>
    /// All records of one kind of one company, kept in "&lt;root&gt;/&lt;company&gt;/&lt;name&gt;.json". Records are
    /// keyed by their "Codigo" property; saving one with code 0 gives it the next code.
    /// </summary>
    public class ColecaoDocumentos<T> where T : class
    {
        private readonly string arquivo;
        private readonly PropertyInfo propriedadeCodigo = typeof(T).GetProperty("Codigo");

        public ColecaoDocumentos() : this(typeof(T).Name, ConexaoDocumentos.EmpresaAtiva)
        {
        }

        public ColecaoDocumentos(string nome) : this(nome, ConexaoDocumentos.EmpresaAtiva)
        {
        }

        public ColecaoDocumentos(string nome, string codigoEmpresa)
        {
            if (string.IsNullOrEmpty(codigoEmpresa))
                throw new InvalidOperationException("Nenhuma conexão ativa: empresa não definida.");
            arquivo = Path.Combine(ConexaoDocumentos.PastaEmpresa(codigoEmpresa), nome + ".json");
        }

        public List<T> ObterTodos()
        {
            if (!File.Exists(arquivo))
                return new List<T>();
            return JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(arquivo), ConexaoDocumentos.Configuracao) ?? new List<T>();
        }

        public T ObterPorCodigo(long codigo)
        {
            return ObterTodos().FirstOrDefault(r => Codigo(r) == codigo);
        }

        /// <summary>Inserts (code 0 gets the next code) or replaces the record with the same code; returns its code.</summary>
        public long Salvar(T registro)
        {
            var todos = ObterTodos();
            long codigo = Codigo(registro);
            if (codigo == 0)
            {
                codigo = todos.Count == 0 ? 1 : todos.Max(r => Codigo(r)) + 1;
                propriedadeCodigo.SetValue(registro, Convert.ChangeType(codigo, propriedadeCodigo.PropertyType));
                todos.Add(registro);
            }
            else
            {
                int posicao = todos.FindIndex(r => Codigo(r) == codigo);
                if (posicao >= 0)
                    todos[posicao] = registro;
                else
                    todos.Add(registro);
            }
            Gravar(todos);
            return codigo;
        }

        /// <summary>Removes the record with the code; false when there is none.</summary>
        public bool Excluir(long codigo)
        {
            var todos = ObterTodos();
            bool removido = todos.RemoveAll(r => Codigo(r) == codigo) > 0;
            if (removido)
                Gravar(todos);
            return removido;
        }

        private long Codigo(T registro)
        {
            return Convert.ToInt64(propriedadeCodigo.GetValue(registro));
        }

        private void Gravar(List<T> todos)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(arquivo));
            File.WriteAllText(arquivo, JsonConvert.SerializeObject(todos, typeof(List<T>), ConexaoDocumentos.Configuracao));
        }
    }
}
