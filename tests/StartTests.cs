using Xunit;

namespace RmsCreator.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainFormLoads()
        {
            CMainForm form = new CMainForm();
            form.Show();
            Assert.True( form.Visible );
        }
    }
}
