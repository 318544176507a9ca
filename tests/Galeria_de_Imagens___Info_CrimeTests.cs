/*
 * Exercises the photo gallery of one crime report. The constructor seeds three photos, two of them
 * (IDs 1 and 3) for report 7. Each test clicks the form's buttons through multipart submits and
 * reads back the position labels and the posted field values.
 */
using System.Linq;
using System.Net;
using Xunit;

namespace zentatro.Tests
{
    [Collection("Site")]
    public class Galeria_de_Imagens___Info_CrimeTests
    {
        private static readonly byte[] Photo = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 1, 2, 3, 4 };

        public Galeria_de_Imagens___Info_CrimeTests()
        {
            Site.Sql("gcm", "DELETE FROM tb_foto_infocrime; INSERT INTO tb_foto_infocrime (ID, ID_INFO_CRIME, URL) VALUES (1, 7, 'a.png'), (2, 8, 'c.png'), (3, 7, 'b.png')");
        }

        private static WebForm Open(string report = "7")
        {
            return new WebForm(Site.Url("Galeria_de_Imagens---Info_Crime.aspx?ParamID=" + report));
        }

        private static string Position(WebForm page)
        {
            // Label10, Label11 and Label12 joined give the position text, such as 1 de 2.
            return string.Join(" ", page.Texts("Label1[012]"));
        }

        private static string Field(WebForm page, string name)
        {
            return page.Fields()[name];
        }

        [Fact]
        public void BrowsesTheReportsPhotosAndInsertsAndDeletesOne()
        {
            WebForm page = Open();
            Assert.Equal("1 de 2", Position(page));
            // RadTextBox1 holds the photo's ID and RadTextBox2 its report.
            Assert.Equal("1 7", Field(page, "RadTextBox1") + " " + Field(page, "RadTextBox2"));
            Assert.Equal("3", Field(page.Submit("NextButton"), "RadTextBox1"));
            Assert.Equal("2 de 2", Position(page));

            // Saving an insert with an uploaded file stores it under a new ID and moves to it, now
            // the last of three. The stored URL keeps the .png of the sent file name, and the
            // media handler gives back the uploaded bytes.
            page.Submit("InsertButton").Submit("SaveButton", "GMultiMedia1", Photo);
            Assert.Equal("", page.Error);
            Assert.Equal("3 de 3", Position(page));
            string url = (string)Site.Sql("gcm", "SELECT URL FROM tb_foto_infocrime WHERE ID_INFO_CRIME = 7 AND ID > 3");
            Assert.EndsWith(".png", url);
            Assert.Contains("file=" + url, page.Html);
            Assert.Equal(Photo, page.Get("/MediaHandler.axd?name=URL28581").Content.ReadAsByteArrayAsync().Result);

            page.Submit("DeleteButton");
            Assert.Equal(0L, Site.Sql("gcm", "SELECT COUNT(*) FROM tb_foto_infocrime WHERE ID > 3"));
            Assert.Equal("2 de 2", Position(page));
        }

        [Fact]
        public void NavigationStopsAtTheFirstAndLastPhotosAndAReportWithoutPhotosShowsAnEmptyForm()
        {
            WebForm page = Open();
            // Previous on the first photo and Next on the last both stay where they are.
            Assert.Equal("1", Field(page.Submit("PreviousButton"), "RadTextBox1"));
            Assert.Equal("3", Field(page.Submit("LastButton").Submit("NextButton"), "RadTextBox1"));
            Assert.Equal("1", Field(page.Submit("FirstButton"), "RadTextBox1"));

            // Without ParamID the form shows 0 de 0 and empty fields, with no error.
            page = new WebForm(Site.Url("Galeria_de_Imagens---Info_Crime.aspx"));
            Assert.Equal("0 de 0", Position(page));
            Assert.Equal("", Field(page, "RadTextBox1"));
            Assert.Equal("", page.Error);
        }

        [Fact]
        public void AFailedSaveRemovesTheKeptUploadAndACanceledInsertStoresNothing()
        {
            // A report number that is not a number makes the save fail. The upload kept for it is
            // then gone from the media handler, and the form stays in insert with its file input.
            WebForm page = Open().Submit("InsertButton").Submit("SaveButton", "GMultiMedia1", Photo, "RadTextBox2", "sete");
            Assert.NotEqual("", page.Error);
            Assert.Equal(HttpStatusCode.NotFound, page.Get("/MediaHandler.axd?name=URL28581").StatusCode);
            Assert.Contains("type=\"file\"", page.Html);

            // Cancel stores nothing and returns to the first of the report's two photos.
            page.Submit("CancelButton");
            Assert.Equal(3L, Site.Sql("gcm", "SELECT COUNT(*) FROM tb_foto_infocrime"));
            Assert.Equal("1 de 2", Position(page));
        }
    }
}
