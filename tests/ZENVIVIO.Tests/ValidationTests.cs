/*
 * Checks that the data-annotation messages on the report, schedule type and lookup models come out
 * with their exact wording.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using MELVATIA.Model.ZENVIVIO.SerializedObjects;
using Xunit;

namespace MELVATIA.Model.ZENVIVIO.Tests
{
    public class ValidationTests
    {
        [Fact]
        public void Annotations_GiveTheirMessages()
        {
            Assert.Equal(new[] { "Report Name is required." }, Validate(new SinglePointOfReviewData()));
            Assert.Equal(new[] { "Name is required." }, Validate(new SinglePointOfReviewScheduleType()));
            // 2001 characters is one more than the limit, so only the length message is produced.
            Assert.Equal(new[] { "Name must be < 2000 characters." }, Validate(new SinglePointOfReviewScheduleTypeLookup { Name = new string('x', 2001) }));
        }

        private static IEnumerable<string> Validate(object instance)
        {
            var results = new List<ValidationResult>();
            // `true` makes length rules run too; without it only `[Required]` would be checked.
            Validator.TryValidateObject(instance, new ValidationContext(instance), results, true);
            return results.Select(r => r.ErrorMessage);
        }
    }
}
