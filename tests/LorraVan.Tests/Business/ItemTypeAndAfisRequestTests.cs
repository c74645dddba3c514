/*
 * Tests ItemTypeMethods and AFISRequest from the business library. They check which item types a
 * request can still take, and that CreateItem copies a type into an item, deep-copying its input
 * groups. They also check the required-field and format checks of an AFIS request, and that an
 * AFIS answer survives an XML round trip. Each test builds its own objects, so the tests share no
 * state.
 */
using System;
using System.Linq;
using LorraVan.Business;
using LorraVan.Support;
using Weltadex.PCV.Business.AFIS;
using Xunit;

namespace LorraVan.Tests.Business
{
    public class ItemTypeAndAfisRequestTests
    {
        /// <summary>
        /// Name is the code plus " check", so the CreateItem test can expect "AFIS check" for code
        /// "AFIS".
        /// </summary>
        private static ItemType Type(string code, bool allowMultiple, bool biometric)
        {
            return new ItemType { Code = code, Name = code + " check", AllowMultiple = allowMultiple, IsBiometric = biometric };
        }

        [Fact]
        public void TypesStillAllowedForARequestLeaveOutTakenSinglesAndSecondBiometrics()
        {
            var methods = new ItemTypeMethods();
            var single = Type("CRIM", false, false);
            var multiple = Type("CRED", true, false);
            var fingers = Type("AFIS", true, true);
            var types = new ItemTypeList { single, multiple, fingers };

            var request = new Request();
            // A request with no items may still take every type in the list.
            Assert.Equal(3, methods.GetItemTypeListForRequest(request, types).Count);

            // One non-repeatable type and one biometric type are now taken. CRIM drops out because
            // it does not allow multiples. AFIS drops out although it allows multiples, because
            // the request already holds a biometric item. Only CRED remains.
            request.Items.Add(methods.CreateItem(single));
            request.Items.Add(methods.CreateItem(fingers));
            Assert.Equal(new[] { "CRED" }, methods.GetItemTypeListForRequest(request, types).Select(t => t.Code));
            // The result is a separate list: the list passed in still holds all three types.
            Assert.Equal(3, types.Count);
        }

        [Fact]
        public void CreateItemCopiesTheTypeAndItsInputGroups()
        {
            var type = Type("AFIS", false, true);
            type.IndemnityText = "I agree";
            type.CategoryKey = 4;
            type.MINKey = 12;
            var group = new ItemInputGroup();
            group.InputLineList.Add(new ItemInputLine { LineNumber = 2 });
            type.InputGroupList.Add(group);

            Item item = new ItemTypeMethods().CreateItem(type);

            Assert.Equal("AFIS", item.ItemTypeCode);
            Assert.Equal("AFIS check", item.ItemTypeName);
            Assert.Equal("I agree", item.IndemnityText);
            Assert.True(item.IsBioMetric);
            Assert.Equal(4, item.ItemTypeCategoryKey);
            Assert.Equal(12, item.MINKey);
            ItemInputGroup copy = Assert.Single(item.InputGroupList);
            // The group is a copy, not the type's own instance, so editing an item's inputs cannot
            // change the item type.
            Assert.NotSame(group, copy);
            Assert.Equal(2, Assert.Single(copy.InputLineList).LineNumber);
        }

        private static AFISRequest Person()
        {
            // Every required field is filled and the birth date is in the past, so both checks
            // pass and the other tests can break one field at a time.
            return new AFISRequest
            {
                FirstNames = "Anna",
                Surname = "Smit",
                CountryOfBirth = "Namibia",
                Identifier = "8001015009087",
                IdentifierType = "IdentityDocument",
                DateOfBirth = new DateTime(1980, 1, 1)
            };
        }

        [Fact]
        public void CompleteAfisRequestPassesBothChecks()
        {
            AFISRequest request = Person();
            Assert.Empty(request.ValidateRequiredFields());
            Assert.Empty(request.ValidateFields());
            // A fresh request answers "NO" for PreviousCharges1 without being set.
            Assert.Equal("NO", request.PreviousCharges1);
        }

        [Fact]
        public void AfisRequestFieldChecksNameEachFault()
        {
            // The messages come back in field order. Cast<string> lets the returned collection be
            // compared with the expected strings.
            var empty = new AFISRequest { IdentifierType = "Passport" };
            Assert.Equal(new[] { "First name(s) must be specified", "Surname must be specified", "Identifier must be specified", "Date of birth must be specified" },
                empty.ValidateRequiredFields().Cast<string>());

            AFISRequest faulty = Person();
            // Three faults: digits in the first names, a 9-character identifier containing a
            // letter, and a birth date two days ahead. Because the identifier type is
            // IdentityDocument, the bad identifier produces both the length message and the digits
            // message.
            faulty.FirstNames = "123";
            faulty.Identifier = "80010150A";
            faulty.DateOfBirth = DateTime.Now.AddDays(2);
            Assert.Equal(new[] { "First names may only contain letters.", "South African ID number must be 13 digits long.",
                "South African ID number can only consist of digits.", "Date of birth cannot be in the future." },
                faulty.ValidateFields().Cast<string>());
        }

        [Fact]
        public void AfisRequestAnswerRoundTripsThroughXml()
        {
            string xml = XmlUtilities.SerializeToXml(new AFISRequestAnswer("ID-7", 42, RequestResult.NoResult), typeof(AFISRequestAnswer));
            var back = (AFISRequestAnswer)XmlUtilities.DeserializeFromXml(xml, typeof(AFISRequestAnswer));
            // Only the identifier and the host reference are compared after deserializing; the
            // result value is not checked.
            Assert.Equal(new object[] { "ID-7", 42 }, new object[] { back.Identifier, back.HostReference });
        }
    }
}
