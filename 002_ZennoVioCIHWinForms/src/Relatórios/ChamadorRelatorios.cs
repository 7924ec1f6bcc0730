/*
 * Opens FastReport reports for cadastro and movimento DTOs. Each entry point creates a new Report
 * in the inherited Relatorio field. It registers the DTO data under its class name and enables
 * that source. It then loads an .frx template that the DTO's NomeRelatorio selects from the folder
 * ObtenhaDiretorio resolves for "ZennoVio.Relatorios.Industria", and shows a preview. Because
 * Relatorio is replaced on every call, only the latest report stays reachable through the base
 * methods.
 */
using FastReport;
using ZennoVio.CIH_WinForms.Relatorios;
using ZennoVio.DominioProblema.Relatórios;
using System.Collections.Generic;

namespace ZennoVio.CIH_WinForms.Relatórios
{
    public class ChamadorRelatorios : RelatorioBase
    {
        public void RelatorioCadastros (DTORelatorioCadastro objeto)
        {
            Relatorio = new Report();
            // The DTO is wrapped in a one-item array and registered under its runtime class name,
            // e.g. "DTORelatorioCadastro", the name GetDataSource uses next.
            Relatorio.RegisterData(new DTORelatorioCadastro [] {objeto }, objeto.GetType().Name, 20);
            Relatorio.GetDataSource(objeto.GetType().Name).Enabled = true;

            // Any name not listed, including an empty or misspelled one, loads the matéria-prima
            // template.
            switch (objeto.NomeRelatorio)
            {
                case "Cadastro Controle":
                    Relatorio.Load(ObtenhaDiretorio("ZennoVio.Relatorios.Industria") + "RelatorioCadastros.frx");
                    break;
                case "Ficha Tecnica":
                    Relatorio.Load(ObtenhaDiretorio("ZennoVio.Relatorios.Industria") + "FichaTecnicaProduto.frx");
                    break;
                default:
                    Relatorio.Load(ObtenhaDiretorio("ZennoVio.Relatorios.Industria") + "RelatorioMateriaPrima.frx");
                    break;
            }

            

            // With no argument, the base Visualizar shows a modal preview.
            Visualizar();
        }
        public void RelatorioMovimento (DTORelatoriosMovimentos objeto)
        {
            Relatorio = new Report();
            Relatorio.RegisterData(new DTORelatoriosMovimentos[] { objeto }, objeto.GetType().Name, 20);
            Relatorio.GetDataSource(objeto.GetType().Name).Enabled = true;

            switch(objeto.NomeRelatorio)
            {
                case "Ordem Produção":
                    Relatorio.Load(ObtenhaDiretorio("ZennoVio.Relatorios.Industria") + "RelatorioOrdemProducao.frx");
                    break;
                case "Apontamentos":
                    Relatorio.Load(ObtenhaDiretorio("ZennoVio.Relatorios.Industria") + "AuditoriaProducao.frx");
                    break;
                case "Impressao Ordem Producao":
                    Relatorio.Load(ObtenhaDiretorio("ZennoVio.Relatorios.Industria") + "OrdemProducaoImp.frx");
                    break;
                case "Ordem para Apontamento":
                    Relatorio.Load(ObtenhaDiretorio("ZennoVio.Relatorios.Industria") + "OrdemProducaoComApontamentos.frx");
                    break;
                // These two cases return instead of breaking, because RelatorioGenerico builds its
                // own Report and shows it non-modally; reaching Visualizar afterwards would show
                // it again.
                case "Relatório Custos de Produção por OP":
                RelatorioGenerico(objeto.DTORelCustosPorOP, objeto.RelatorioPadrao, objeto.NomeArquivoFrx, objeto.NomeRelatorio);
                    return;
                case "Relatório Produção por Produto":
                    RelatorioGenerico(new List<DTORelatoriosMovimentos> { objeto }, objeto.RelatorioPadrao, objeto.NomeArquivoFrx, objeto.NomeRelatorio);
                    return;
                default:
                    Relatorio.Load(ObtenhaDiretorio("ZennoVio.Relatorios.Industria") + "OrdemProducaoSintetico.frx");
                    break;
            }
             
            Visualizar();
        }

        public void RelatorioGenerico<T>(List<T> lista, RelatorioPadrao cabecalho, string nomeArquivoFrx, string titulo, bool design = false)
        {
            // An empty NomeRelatorio makes the header get rebuilt from the logged-in company's
            // data in the session; any other value keeps the caller's header, but its title is
            // overwritten next.
            if (cabecalho.NomeRelatorio == "")
                cabecalho = ObtenhaDadosRelatorioPadrao();

            cabecalho.NomeRelatorio = titulo;

            // The first item gives the data source name, so an empty list throws
            // ArgumentOutOfRangeException here.
            T objetoDTO = lista[0];

            Relatorio = new Report();
            Relatorio.RegisterData(lista, objetoDTO.GetType().Name, 20);
            // The header is a second one-row source, registered under its own class name,
            // RelatorioPadrao.
            Relatorio.RegisterData(new[] { cabecalho }, cabecalho.GetType().Name);
            Relatorio.GetDataSource(objetoDTO.GetType().Name).Enabled = true;
            Relatorio.GetDataSource(cabecalho.GetType().Name).Enabled = true;
           
            Relatorio.Load(ObtenhaDiretorio("ZennoVio.Relatorios.Industria") + nomeArquivoFrx);

            // Design mode opens the template editor instead of the preview, both non-modal.
            if (design)
                ExibirDesign(false);
            else
                Visualizar(false);
        }
      
    }
    class Contrele
    {

    }

}
