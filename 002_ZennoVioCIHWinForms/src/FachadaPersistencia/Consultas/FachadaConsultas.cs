using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using SabreFramework.DataAccess;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.FachadaPersistencia.Consultas
{
    /// <summary>
    /// Searches any collection of the store by code or by name. Records are read as plain JSON, so a
    /// kind is searchable as soon as its file exists, whatever class writes it.
    /// </summary>
    public class FachadaConsultas
    {
        /// <param name="colecoes">Kind of query -> collection (file) name, e.g. "TipoControle", and the
        /// property that names a record ("Nome", or e.g. "Numero" for orders).</param>
        /// <returns>The records of the filter's kind that match it, by code order; none for a kind the map lacks.</returns>
        public List<RetornoConsulta> Consultar(IDictionary<EConsultaIndustria, string[]> colecoes, FiltrosConsulta filtros)
        {
            string[] colecao;
            if (!colecoes.TryGetValue(filtros.eConsulta, out colecao))
                return new List<RetornoConsulta>();
            bool porCodigo = filtros.Campo == "Código" || filtros.Campo == "Codigo";
            string condicao = (filtros.Condicao ?? "").Trim();

            return new ColecaoDocumentos<JObject>(colecao[0]).ObterTodos()
                .Select(r => new RetornoConsulta { Codigo = (string)r["Codigo"], Nome = (string)r.SelectToken(colecao[1]) })
                .Where(r => Atende(porCodigo ? r.Codigo : r.Nome, condicao, filtros))
                .OrderBy(r => long.TryParse(r.Codigo, out long n) ? n : long.MaxValue)
                .ThenBy(r => r.Codigo)
                .ToList();
        }

        private static bool Atende(string valor, string condicao, FiltrosConsulta filtros)
        {
            valor = (valor ?? "").Trim();
            if (filtros.Criterio == ECriterioConsulta.comecando_com)
                return valor.StartsWith(condicao, StringComparison.CurrentCultureIgnoreCase);

            decimal numeroValor, numeroCondicao;
            if (filtros.TipoDeDado == ETipoDeDado.Inteiro && decimal.TryParse(valor, out numeroValor) && decimal.TryParse(condicao, out numeroCondicao))
                return numeroValor == numeroCondicao;
            return string.Equals(valor, condicao, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
