/*
 * Checks whether a product keeps traceability, and builds the label data for a finished-goods
 * output posting. Both methods look the product up by code through FachadaProdutoERP. The label
 * method first reads the posting by number from the company's store, then reads the product by the
 * posting's product code. No state is kept between calls.
 */
using System;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.FachadaPersistencia.Cadastros;
using ZennoVio.FachadaPersistencia.Movimentos;

namespace ZennoVio.Controladores.Movimentos
{
    /// <summary>Traceability of finished-goods output postings and their labels.</summary>
    public class CtrlApontamentoProducao
    {
        public Retorno VerificarProdutoControlaRastreabilidade(string codigoProduto)
        {
            // The result is true with no message when the product's flag is set, otherwise false
            // with a message meant for the user.
            if (new FachadaProdutoERP().ObterProdutoERPPorCodigo(codigoProduto).ControlaRastreabilidade)
                return new Retorno(true);
            return new Retorno(false, "O produto não controla rastreabilidade.");
        }

        /// <summary>The label of an output posting (by its number) of the company's store.</summary>
        public DtoEtiquetaProdutoAcabado ObterDadosParaEtiqueta(string numeroApontamento, long codigoEmpresa)
        {
            // The number must exist in that company's store: FirstOrDefault yields null for an
            // unknown number, and the next line reads from the result.
            ApontamentoProducao apontamento = new FachadaOrdemProducao().ObterApontamentoPorNumero(numeroApontamento, codigoEmpresa.ToString());
            ProdutoERP produto = new FachadaProdutoERP().ObterProdutoERPPorCodigo(apontamento.CodigoProduto);
            // The barcode falls back to the product code when the product has none. The
            // traceability id joins lot and posting code, so lot "L12" and posting 7 give "L12/7".
            // The emission date is the moment of this call.
            return new DtoEtiquetaProdutoAcabado
            {
                CodBarras = string.IsNullOrEmpty(produto.CodigoBarras) ? produto.Codigo : produto.CodigoBarras,
                Descricao = apontamento.NomeProduto ?? "",
                Marca = produto.Marca ?? "",
                Quantidade = apontamento.Quantidade,
                PesoBruto = apontamento.PesoBruto,
                PesoLiquido = apontamento.PesoLiquido,
                IdRastreabilidade = apontamento.NumeroLote + "/" + apontamento.Codigo,
                NumeroLote = apontamento.NumeroLote,
                DataEmissao = DateTime.Now
            };
        }
    }
}
