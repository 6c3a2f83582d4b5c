/*
 * Reads the default configuration template that ships beside the test binaries as an XML list of
 * VariableImage entries. It then checks each entry against the property of the same name on the
 * TargetVariablesFields singleton. Address and data type must match, and for byte variables with
 * options, the stored value must select the entry's text.
 */
using Garvavan.Protocols.StdCommands;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Xunit;

namespace MC406_user_interface.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void NewFileTemplateIsAConfigurationOfTheBoardsVariables()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "template", "Cfg_DEFAULT.cfg");
            List<VariableImage> entries;
            using (var reader = new StreamReader(path))
                entries = (List<VariableImage>)new XmlSerializer(typeof(List<VariableImage>)).Deserialize(reader);

            // The template must hold exactly 38 entries, including the FileInfo entry that is
            // skipped below.
            Assert.Equal(38, entries.Count);
            var fields = TargetVariablesFields.Instance;
            foreach (VariableImage entry in entries)
            {
                if (entry.Name == "FileInfo") continue;
                // GetProperty is looked up by the entry's name, so an entry with no matching
                // property on TargetVariablesFields makes the test throw here.
                var variable = (IEEPROMvariable)typeof(TargetVariablesFields).GetProperty(entry.Name).GetValue(fields);
                Assert.Equal(variable.Address, entry.Address);
                Assert.Equal(variable.DataType, entry.DataType);
                var options = variable as WritableByteTargetVariable;
                // The entry's Value, cast to byte, is the key into the variable's Options, and the
                // text found must equal ValAsString.
                if (options != null && options.Options.Count > 0)
                    Assert.Equal(options.Options[(byte)entry.Value], entry.ValAsString);
            }
        }
    }
}
