/*
 * Runs XBRLValidatorController on the seed instance: the page opens and writes Inst/Error.xml
 * under Root with no entries of Type Error. A copy whose fact points to a missing context must be
 * reported invalid, with the error file's path as the description.
 */
using System.IO;
using System.Linq;
using System.Web.Mvc;
using System.Xml.Linq;
using WebiDEAL.Controllers;
using Xunit;

namespace WebiDEAL.Tests
{
    public class ValidatorTests : Portal
    {
        [Fact]
        public void InstanceOfTheSettingIsValidatedAndItsErrorFileWritten()
        {
            var validator = Controller<XBRLValidatorController>("admin");
            Assert.IsType<ViewResult>(validator.Index());
            var errors = XDocument.Load(Root + "Inst/Error.xml");
            Assert.DoesNotContain(errors.Descendants("Error"), Err => (string)Err.Attribute("Type") == "Error");
        }

        [Fact]
        public void InstanceWithErrorsIsInvalid()
        {
            // Points one fact's context reference at a context the instance does not define.
            File.WriteAllText(Root + "Inst/Bad.xml", File.ReadAllText(Root + "Inst/Instance.xml").Replace("contextRef=\"I2020\" unitRef", "contextRef=\"Nowhere\" unitRef"));
            var status = Controller<XBRLValidatorController>("admin").FunPubIsInstanceValid(Root + "Inst/Bad.xml", Root + "Validator/");
            Assert.False(status.PropPubBlStatus);
            Assert.Equal(Root + "Inst/Error.xml", status.PropPubStrDescription);
        }
    }
}
