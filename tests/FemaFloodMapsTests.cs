using Xunit;

namespace AGTools.Tests
{
    // 006_PrivaVio: the command opens FEMA's map search for the project address, or says it is not set.
    public class FemaFloodMapsTests
    {
        private static string Address(string address) =>
            RevitRun.Session("<Element Id=\"1\" Class=\"ProjectInfo\" Address=\"" + address + "\"/>");

        [Fact]
        public void TwoLineAddressOpensTheFemaSearchForIt()
        {
            using (var run = new RevitRun())
            {
                run.Script("https:/msc.fema.gov/portal/search?AddressQuery=12%20Main%20St%20Springfield", "opened");
                string output = run.Start(Address("12 Main St&#10;Springfield"), "PrivaVio.Command");
                Assert.Contains("PrivaVio.Command: Succeeded", output);
                Assert.NotNull(RevitRun.Ran("opened"));
                Assert.Equal(1, run.TallyCount("FEMA Flood Maps"));
            }
        }

        [Fact]
        public void PlaceholderAddressSaysItIsNotSet()
        {
            using (var run = new RevitRun())
            {
                string output = run.Start(Address("Enter address here"), "PrivaVio.Command");
                Assert.Contains("TaskDialog [Error] Project address has not been set!", output);
                Assert.Contains("PrivaVio.Command: Succeeded", output);
            }
        }

        [Fact]
        public void TallyCountsFemaFloodMaps() =>
            TallyRules.Check(Address("Enter address here"), "PrivaVio.Command", "FEMA Flood Maps");
    }
}
