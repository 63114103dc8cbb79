/*
 * Checks the static parsers that read BRINOBEX.cfg key=value lines into ints, floats, booleans,
 * strings and bracketed lists. Through reflection it also checks that the non-public list
 * serialisers write text those parsers read back. Keys are never checked here; only the value
 * after = matters.
 */
using System.Collections.ObjectModel;
using System.Reflection;
using Xunit;
using C = PelteNia.Helpers.Helper_ConfigurationController;

namespace PelteNia.Tests
{
    // BRINOBEX.cfg key=value lines; the parsers' catch paths open a popup and are not run here.
    public class ConfigurationControllerTests
    {
        [Fact]
        public void Retrieve_ScalarLines_GiveBackWhatTheWriterFormatted()
        {
            // Helper_GenerateConfigurationFileFromLocalRepository writes "KEY=" + value.ToString().ToUpper().
            Assert.Equal(250, C.Helper_GetIntValueFromKeyPairString("PRIO_RELEASE_TIME=" + 250.ToString().ToUpper()));
            // A negative float survives the same format-and-parse round trip.
            Assert.Equal(-3.5f, C.Helper_GetFloatValueFromKeyPairString("PAG_OFFSET_ZONEA=" + (-3.5f).ToString().ToUpper()));
            // ToUpper turns True into TRUE, and the boolean parser still reads it as true.
            Assert.True(C.Helper_GetBooleanValueFromKeyPairString("OVERRIDEBACKPANEL=" + true.ToString().ToUpper()));
            Assert.False(C.Helper_GetBooleanValueFromKeyPairString("LOCKIN_IN1=" + false.ToString().ToUpper()));
            // Spaces around the line are stripped from the returned string.
            Assert.Equal("EJAXXXA1", C.Helper_GetStringValueFromKeyPairString(" ZONEA_WP1_CONFIGNAME=EJAXXXA1 "));
        }

        [Fact]
        public void UnreadableValues_IntIsZero_BoolIsFalseUnlessItSaysTrueInAnyCase()
        {
            // A non-numeric int value reads as 0 instead of throwing.
            Assert.Equal(0, C.Helper_GetIntValueFromKeyPairString("PRIO_RELEASE_TIME=fast"));
            // "1" is not read as true; only the word true, in any letter case, is.
            Assert.False(C.Helper_GetBooleanValueFromKeyPairString("PAG_CHIME_ENABLE=1"));
            Assert.True(C.Helper_GetBooleanValueFromKeyPairString("PAG_CHIME_ENABLE=true"));
        }

        /// <summary>
        /// Items come only from inside square brackets: a bare comma list yields an empty list, as
        /// does [].
        /// </summary>
        [Theory]
        [InlineData("ZONEA_WP1_CONTROL=[a,b]", new[] { "a", "b" })]
        [InlineData("ZONEA_WP1_CONTROL=[x]", new[] { "x" })]
        [InlineData("ZONEA_WP1_CONTROL=[]", new string[0])]
        [InlineData("ZONEA_WP1_CONTROL=a,b", new string[0])]
        public void List_ReadsTheItemsBetweenBrackets(string line, string[] items)
            => Assert.Equal(items, C.Helper_GetObservableCollectionFromKeyPairString(line));

        /// <summary>
        /// Flattens nested collections to arrays so Assert.Equal compares their contents.
        /// </summary>
        static T[][] A<T>(ObservableCollection<ObservableCollection<T>> c) => c.Select(l => l.ToArray()).ToArray();

        [Fact]
        public void NestedLists_ReadEachInnerList_OneElementListsIncluded()
        {
            // [[1,2],[3]] gives two inner lists, and [[7]] must stay one inner list of one
            // element.
            Assert.Equal(new[] { new[] { 1, 2 }, new[] { 3 } }, A(C.Helper_GetObservableCollectionNestedIntFromKeyPairString("ZONEA_WP1_PARAMX=[[1,2],[3]]")));
            Assert.Equal(new[] { new[] { 7 } }, A(C.Helper_GetObservableCollectionNestedIntFromKeyPairString("ZONEA_WP1_PARAMY=[[7]]")));
            Assert.Empty(C.Helper_GetObservableCollectionNestedIntFromKeyPairString("ZONEA_WP1_PARAMY=[]"));
            // A flat list given to the nested parser reads as empty.
            Assert.Empty(C.Helper_GetObservableCollectionNestedIntFromKeyPairString("ZONEA_WP1_PARAMY=[1,2]"));
            Assert.Equal(new[] { new[] { "a", "b" }, new[] { "c" } }, A(C.Helper_GetObservableCollectionNestedStringFromKeyPairString("ZONEA_WP1_PARAMSTRING=[[a,b],[c]]")));
            Assert.Equal(new[] { new[] { "z" } }, A(C.Helper_GetObservableCollectionNestedStringFromKeyPairString("ZONEA_WP1_PARAMSTRING=[[z]]")));
        }

        /// <summary>
        /// The serialisers are non-public static, so each is found by name and by parameter type T,
        /// which also selects between overloads.
        /// </summary>
        static string Serialise<T>(string name, T data) => (string)typeof(C)
            .GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static, new[] { typeof(T) }).Invoke(null, new object[] { data });

        /// <summary>
        /// Builds a nested collection from plain arrays.
        /// </summary>
        static ObservableCollection<ObservableCollection<T>> Nested<T>(params T[][] lists) => new(lists.Select(l => new ObservableCollection<T>(l)));

        [Fact]
        public void Serialisers_WriteWhatTheParsersReadBack()
        {
            var ints = Nested(new[] { 1, 2 }, new[] { 3 });
            var strings = Nested(new[] { "a" }, new[] { "b", "c" });
            var list = new ObservableCollection<string> { "x" };
            // Serialised form is the items comma-joined inside brackets, with no spaces.
            Assert.Equal("[1,2,3]", Serialise("Helper_GetStringFromObservableCollection", new ObservableCollection<int> { 1, 2, 3 }));
            // "K=" supplies a key so serialiser output can be fed to the parsers; each round trip
            // must equal its input.
            Assert.Equal(list, C.Helper_GetObservableCollectionFromKeyPairString("K=" + Serialise("Helper_GetStringFromObservableCollection", list)));
            Assert.Equal(ints, C.Helper_GetObservableCollectionNestedIntFromKeyPairString("K=" + Serialise("Helper_GetStringFromObservableCollectionNested", ints)));
            Assert.Equal(strings, C.Helper_GetObservableCollectionNestedStringFromKeyPairString("K=" + Serialise("Helper_GetStringFromObservableCollectionNested", strings)));
        }
    }
}
