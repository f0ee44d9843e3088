using IXVIVEX.Web.Controls;
using Xunit;

namespace IXVIVEX.Tests.WebControls
{
    public class FixedGridColumnTests
    {
        [Fact]
        public void DatePickerFieldStartsEnabledAsTheDesignerShows()
        {
            // the designer leaves out Enabled="true" as the default, so the column must start enabled
            Assert.True(new DatePickerField().Enabled);
        }
    }
}
