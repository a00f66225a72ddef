/*
 * Checks archive adding against small archives written to a temporary folder. New names should be
 * appended and existing ones replaced in place, and the result should reopen. Validate_Add should
 * report every requested check that fails, and a file not starting with VER2 should be refused.
 */
using System;
using System.IO;
using XArchiveMonster;
using Xunit;

namespace IMGManager.Tests
{
    public class ArchiveTests : TempFolderTests
    {
        [Fact]
        public void Add_AppendsNewNamesAndReplacesExistingOnes_AndTheArchiveOpensAgain()
        {
            string path = Archive("a.img", "car.dff", "old car");
            IMGManagerFile manager = new IMGManagerFile(path);
            string big = new string('b', 5000);

            // bike.dff holds 5000 bytes, so it spans three sectors and tests data larger than one
            // sector.
            manager.Add(new[] { new AddInfo(WriteFile("bike.dff", big), AddValidations.ExistsInCurrent), new AddInfo(WriteFile("boat.dff", "boat"), AddValidations.ExistsInCurrent) }, false);
            // CAR.DFF matches car.dff without case, so it replaces that entry in place; the order
            // stays car, bike, boat and the stored name keeps its lower case.
            manager.Add(new[] { new AddInfo(WriteFile("CAR.DFF", "new car"), AddValidations.DoesNotExistsInCurrent) }, true);

            Assert.Equal(new[] { "car.dff", "bike.dff", "boat.dff" }, new ImgArchive(path).Items.ConvertAll(i => i.Name));
            Assert.Equal("new car", Read(path, "car.dff"));
            Assert.Equal(big, Read(path, "bike.dff"));
            Assert.Equal("boat", Read(path, "boat.dff"));
            Assert.False(manager.IsBusy);
        }

        [Fact]
        public void Validate_Add_FlagsAnAddOfAnExistingNameAndAReplaceOfAMissingOne()
        {
            IImgArchive archive = new ImgArchive(Archive("a.img", "car.dff", "car"));
            AddInfo addExisting = new AddInfo(WriteFile("Car.dff", "x"), AddValidations.ExistsInCurrent);
            AddInfo replaceMissing = new AddInfo(WriteFile("bike.dff", "x"), AddValidations.DoesNotExistsInCurrent);

            // boat.dff is not in the archive, so its ExistsInCurrent check passes.
            Assert.Equal(AddValidations.None, archive.Validate_Add(new[] { new AddInfo(WriteFile("boat.dff", "x"), AddValidations.ExistsInCurrent) }));
            Assert.Equal(AddValidations.ExistsInCurrent, archive.Validate_Add(new[] { addExisting }));
            // One call with both kinds of failure returns both flags combined.
            Assert.Equal(AddValidations.ExistsInCurrent | AddValidations.DoesNotExistsInCurrent, archive.Validate_Add(new[] { addExisting, replaceMissing }));
            Assert.Equal(AddValidations.None, AddValidations.None.ConfirmOutput(archive));
        }

        [Fact]
        public void AnArchiveThatIsNotVersion2IsRefused()
        {
            Assert.Throws<NotSupportedException>(() => new IMGManagerFile(WriteFile("old.img", "not an archive")));
        }
    }
}
