using System;
using System.Collections.Generic;
using System.IO;
using OfficeOpenXml;
using SymeNix.OneClick;
using SymeNix.OneClick.ServerManager.Componenti;
using Xunit;

namespace OneClickClient.Tests
{
    public class EsportaExcelTests
    {
        [Fact]
        public void EsportaExcel_WritesPatientListAndStatisticsSheets()
        {
            var lista = new List<AnagraficaOneClick>
            {
                new AnagraficaOneClick { IdAna = 11, Sesso = "M", DDN = new DateTime(1960, 8, 20), BMI = 27.44, HbA1c = 8.26,
                    ListaTerapie = new List<string> { "Metformina", "Glargine" }, TipoTerapia = 2, UnitaTotaleBasale = 18,
                    Colazione = 4, Cena = 6, Totale = 10, ColesteroloLDL = new ValoriNumDati { Valore = 131, Data = new DateTime(2025, 3, 2) } },
                new AnagraficaOneClick { IdAna = 12, Sesso = "F", DDN = new DateTime(1971, 1, 5), BMI = 31, HbA1c = 7.9,
                    ListaTerapie = new List<string> { "Metformina" }, TipoTerapia = 3 },
            };
            string file = Path.Combine(Path.GetTempPath(), "oneclick-" + Guid.NewGuid().ToString("N") + ".xlsx");
            try
            {
                DataAccess.ScriviExcel(file, lista, "0 (0.0%)", "1 (50.0%)", "1 (50.0%)", 59.5, 8.08, 29.22, false);

                using (var pack = new ExcelPackage(new FileInfo(file)))
                {
                    Assert.Equal(new[] { "Lista Pazienti", "Statistiche" }, new[] { pack.Workbook.Worksheets[1].Name, pack.Workbook.Worksheets[2].Name });
                    ExcelWorksheet ws = pack.Workbook.Worksheets["Lista Pazienti"];
                    Assert.Equal(3, ws.Dimension.End.Row);
                    Assert.Equal("Eventi Cardio-Cerebro vascolari", ws.Cells["AD1"].Text);
                    // IdAna left out: empty header and value, column hidden
                    Assert.Equal("", ws.Cells["A1"].Text);
                    Assert.Equal("", ws.Cells["A2"].Text);
                    Assert.True(ws.Column(1).Hidden);
                    // birth date rounded to the quarter's first month
                    Assert.Equal("01/7/1960", ws.Cells["C2"].Text);
                    Assert.Equal("01/1/1971", ws.Cells["C3"].Text);
                    Assert.Equal(27.4.ToString("F1"), ws.Cells["D2"].Text);
                    // line breaks come back as \n from the saved file
                    Assert.Equal("Metformina\nGlargine", ws.Cells["F2"].Text.Replace("\r", ""));
                    Assert.Equal("Colazione: 4\nCena: 6\n-------------\nTotale: 10", ws.Cells["H2"].Text.Replace("\r", ""));
                    Assert.Equal("", ws.Cells["H3"].Text);
                    Assert.Equal(lista[0].ColesteroloLDLDescrizione, ws.Cells["S2"].Text);
                    Assert.Equal(lista[0].ColesteroloLDLTooltip, ws.Cells["T2"].Text);

                    ExcelWorksheet st = pack.Workbook.Worksheets["Statistiche"];
                    Assert.Equal("Basal Oral Therapy: ", st.Cells["A2"].Text);
                    Assert.Equal("1 (50.0%)", st.Cells["B2"].Text);
                    Assert.Equal(8.1.ToString("F1"), st.Cells["B5"].Text);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
