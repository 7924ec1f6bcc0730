using ForcaDeVendasWS.DominioProblema.DTO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ForcaDeVendasWS.DominioProblema.Uteis
{
    public static class ConvertJson
    {
        /// <summary>
        /// Reads {"ObjetoAutenticacao":{...},"ObjetoRetorno":{...}}: the first member becomes a
        /// DTOCredencial, the second a T. A missing member stays null. Dates stay text, as sent.
        /// </summary>
        public static ObjetoComunicacao ConvertaObjetoJsonEmObjetoComunicacao<T>(string json)
        {
            var objeto = JsonConvert.DeserializeObject<JObject>(json, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
            var comunicacao = new ObjetoComunicacao();
            JToken autenticacao = objeto["ObjetoAutenticacao"];
            if (autenticacao != null)
                comunicacao.ObjetoAutenticacao = autenticacao.ToObject<DTOCredencial>();
            JToken retorno = objeto["ObjetoRetorno"];
            if (retorno != null)
                comunicacao.ObjetoRetorno = retorno.ToObject<T>();
            return comunicacao;
        }
    }
}
