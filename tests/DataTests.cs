using Xunit;

namespace DirectoryV02
{
    public class DataTests
    {
        [Fact]
        public void StartFindsTermOne()
        {
            Termine termine = new AppContext().Termines.Find(1);

            Assert.Equal("Источник бесперебойного питания", termine.Name);
        }

        /// <summary>
        /// "UPS (5000 Ah)" is one edit from both "UPS (500 Ah)" and "UPS (1000 Ah)": the first of
        /// equal matches is kept.
        /// </summary>
        [Theory]
        [InlineData("UPS (505 Ah)")]
        [InlineData("UPS (5000 Ah)")]
        public void SuggestionIsTheClosestName(string misspelt)
        {
            Assert.Equal("UPS (500 Ah)", new AutoCorrection().returnSimilarString(misspelt));
        }
    }
}
