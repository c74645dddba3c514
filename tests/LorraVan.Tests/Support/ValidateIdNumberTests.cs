/*
 * Checks ValidateIdNumber with xUnit: a valid 13-digit number passes with no errors, each faulty
 * number fails and leaves its reason in ErrorCollection, and birth dates come from the first six
 * digits.
 */
using System;
using System.Linq;
using LorraVan.Support;
using Xunit;

namespace LorraVan.Tests.Support
{
    public class ValidateIdNumberTests
    {
        [Fact]
        public void ValidNumberPassesAndGivesItsBirthDate()
        {
            var validator = new ValidateIdNumber();
            Assert.True(validator.CheckIdNumber("8001015009087"));
            Assert.Empty(validator.ErrorCollection);
            // The full number and the six-digit "050309" both give a date, so only the leading
            // YYMMDD matters: "80" becomes 1980, while "05" and "12" become 2005 and 2012.
            Assert.Equal(new DateTime(1980, 1, 1), validator.GenerateBirthdateFromID("8001015009087"));
            Assert.Equal(new DateTime(2005, 3, 9), validator.GenerateBirthdateFromID("050309"));
            Assert.Equal(new DateTime(2012, 3, 9), validator.GenerateBirthdateFromID("120309"));
        }

        /// <summary>
        /// Each case changes the valid number in one way: the last digit, month 13, 11 characters,
        /// or a letter.
        /// </summary>
        [Theory]
        [InlineData("8001015009088", "Check digit failed.")]
        [InlineData("8013015009087", "Date is in the incorect format")]
        [InlineData("80010150090", "Id number must be 13 characters long.")]
        [InlineData("80010150090A7", "All characters must be numeric")]
        public void FaultyNumberIsRefusedWithItsReason(string idNumber, string reason)
        {
            var validator = new ValidateIdNumber();
            Assert.False(validator.CheckIdNumber(idNumber));
            Assert.Contains(reason, validator.ErrorCollection.Cast<string>());
        }

        [Fact]
        public void BirthDateRejectsShortNullAndImpossibleNumbers()
        {
            var validator = new ValidateIdNumber();
            // Assert.Throws requires this exact exception type, so a subclass would fail the test.
            Assert.Throws<ArgumentNullException>(() => validator.GenerateBirthdateFromID(null));
            Assert.Throws<ArgumentException>(() => validator.GenerateBirthdateFromID("8001"));
            // Month 13 and day 32 must each raise a plain Exception.
            Assert.Throws<Exception>(() => validator.GenerateBirthdateFromID("801301"));
            Assert.Throws<Exception>(() => validator.GenerateBirthdateFromID("800132"));
        }
    }
}
