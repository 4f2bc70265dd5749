/*
 * Tests ExportDataHelper.SaveToFile in CSV and TXT form, writing only the chosen columns of two
 * list rows.
 */
using System.IO;
using System.Windows.Forms;
using Extrator.Classes;
using Xunit;

namespace Extrator.Tests
{
    public class ExportacaoTests : Apoio
    {
        /// <summary>
        /// The indexes select subitems 0 and 2, so the middle "ignorada" subitem is never written.
        /// </summary>
        private static readonly ExportDataHelper.ColumnHeaderItem[] colunas =
        {
            new ExportDataHelper.ColumnHeaderItem(0, "Usuário"),
            new ExportDataHelper.ColumnHeaderItem(2, "Biografia")
        };

        private static readonly ListViewItem[] linhas =
        {
            new ListViewItem(new[] { "maria", "ignorada", "Fotos, \"viagens\"" }),
            new ListViewItem(new[] { "ana", "ignorada", "Sem virgula" })
        };

        [Fact]
        public void Csv_tem_cabecalho_e_aspas_onde_preciso()
        {
            ExportDataHelper.SaveToFile("leads.csv", colunas, linhas, ExportDataHelper.FileExt.CSV);

            // CSV has a header row. A value with a comma is put in quotes with its inner quotes
            // doubled, so Fotos, "viagens" becomes "Fotos, ""viagens""". A plain value stays bare.
            Assert.Equal(new[] { "Usuário,Biografia", "maria,\"Fotos, \"\"viagens\"\"\"", "ana,Sem virgula" }, File.ReadAllLines("leads.csv"));
        }

        [Fact]
        public void Txt_sem_cabecalho_troca_virgulas_por_espacos()
        {
            ExportDataHelper.SaveToFile("leads.txt", colunas, linhas, ExportDataHelper.FileExt.TXT);

            // TXT has no header. The comma inside a value becomes a space, giving two spaces
            // before "viagens", and the quotes stay as they are. Columns are still joined by
            // commas.
            Assert.Equal(new[] { "maria,Fotos  \"viagens\"", "ana,Sem virgula" }, File.ReadAllLines("leads.txt"));
        }
    }
}
