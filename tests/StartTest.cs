/*
 * Shows the main form once, then checks that the data file and temp folder exist, that both list
 * boxes hold the expected entries, and that clicking 終了 leaves cnt at 1 in kidocount.
 */
using System.IO;
using Xunit;

namespace calbetia
{
    public class StartTest : ProgramTest
    {
        [Fact]
        public void StartCreatesTheDatabaseAndListsCustomersAndBanks()
        {
            MainForm form = new MainForm();
            form.Show();

            Assert.True(File.Exists(data));
            Assert.True(Directory.Exists(@"c:\0mktrns\tmp"));
            string[] customers = Items(form, "listBoxCstm");
            Assert.Equal(26, customers.Length);
            Assert.Equal("00001:テスト", customers[0]);
            Assert.Equal(new[] { "集金", "郵便局", "大分県農協", "大分信用金庫", "大分銀行", "豊和" }, Items(form, "listBoxBank"));

            Click(form, "終了");
            // Runs only after 終了 is clicked, so this checks the value of cnt once the form's exit
            // step has finished.
            Assert.Equal(1, Count("select cnt from kidocount"));
        }
    }
}
