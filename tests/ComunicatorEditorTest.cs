/*
 * Checks the unit editor's rules. Valid name, phone and code values pass ValidatorInputData, and
 * each bad value raises its own exception type, some carrying their resource text. A new-unit
 * editor offers the import and credit items and leaves an EmptyComunicator selected. A SIM
 * credit-settings command composes into the expected SMS text.
 */
using System;
using CRS290NET;
using CRS290NET.gui;
using CRS290NET.gui.controller;
using CRS290NET.Properties;
using Xunit;

namespace CRS290NET.Tests
{
    public class ComunicatorEditorTest
    {
        [Fact]
        public void ValidUnitIsStoredAndReadBack()
        {
            State state = TestState.fresh();
            ValidatorInputData.validateName("House");
            ValidatorInputData.validatePhoneNumber("3331234567");
            ValidatorInputData.validatePassword("1234", "1234");
            state.addComunicator(TestState.unit1942());
            state.save();

            // The unit is read back from the file rather than the live State, which proves save()
            // wrote it; fresh() deleted any earlier file, so index 0 is this unit.
            Assert.Equal("House", Utilities.readFromFile().Comunicators[0].Name);
        }

        [Fact]
        public void EachBadFieldShowsItsErrorText()
        {
            // Only some cases compare the message with its resource text; the others check the
            // exception type alone.
            Assert.Equal(Resources.nameError, Assert.Throws<NameValidatorException>(() => ValidatorInputData.validateName("")).Message);
            // A leading space makes an otherwise valid name fail.
            Assert.Throws<NameValidatorException>(() => ValidatorInputData.validateName(" House"));
            Assert.Equal(Resources.comunicatorPhoneNumberError,
                Assert.Throws<PhoneNumberValidatorException>(() => ValidatorInputData.validatePhoneNumber("333-1234")).Message);
            Assert.Throws<PhoneNumberValidatorException>(() => ValidatorInputData.validatePhoneNumber(""));
            // Twenty-three digits fail, so the phone rule has a length limit as well as rejecting
            // the dash and the empty string above.
            Assert.Throws<PhoneNumberValidatorException>(() => ValidatorInputData.validatePhoneNumber("33312345678901234567890"));
            // -1 is not accepted as a model index.
            Assert.Throws<ComunicatorTypeException>(() => ValidatorInputData.validateType(-1));
        }

        [Fact]
        public void UserCodeNeedsFourToTenDigitsAndItsConfirmation()
        {
            // Ten digits, even with a leading zero, is the longest code that passes.
            ValidatorInputData.validatePassword("0123456789", "0123456789");
            ValidatorInputData.validatePassword("9876543210", "9876543210");
            // Three and eleven digits fall just outside the four-to-ten range.
            Assert.Throws<ComunicatorPasswordException>(() => ValidatorInputData.validatePassword("123", "123"));
            Assert.Throws<ComunicatorPasswordException>(() => ValidatorInputData.validatePassword("01234567890", "01234567890"));
            // An empty confirmation has its own exception type, separate from a confirmation that
            // differs.
            Assert.Equal(Resources.comunicatorConfirmPasswordError,
                Assert.Throws<ComunicatorConfirmPasswordException>(() => ValidatorInputData.validatePassword("1234", "")).Message);
            // A mismatched confirmation and a code with letters both raise
            // ComunicatorCheckPasswordException.
            Assert.Throws<ComunicatorCheckPasswordException>(() => ValidatorInputData.validatePassword("1234", "1235"));
            Assert.Throws<ComunicatorCheckPasswordException>(() => ValidatorInputData.validatePassword("12ab", "12ab"));
        }

        [Fact]
        public void NewUnitEditorOffersImportAndTheCreditFields()
        {
            TestState.fresh();
            EditComunicatorPanel panel = new EditComunicatorPanel(Constants.NO_PARENT);

            Assert.Contains(Resources.import, TestState.menu(panel));
            Assert.Contains(Resources.currentCreditSettings, TestState.menu(panel));
            // Building the editor with no unit to edit puts an EmptyComunicator into State as the
            // selected unit.
            Assert.IsType<EmptyComunicator>(State.getInstance().SelectedComunicator);
        }

        [Fact]
        public void CurrentCreditSettingsComposesTheQuery()
        {
            TestState.fresh();
            Comunicator unit = TestState.unit1942();
            // The editor's menu item takes the third SIM command, as the program does.
            Command command = System.Linq.Enumerable.ElementAt(CommandStorage.getCommands(unit.getType(), ComunicatorLanguages.IT, DeviceAreas.SIM), 2);

            // The unit's code 1234 comes first, then a dot and the query text; no device is
            // passed, so no device code appears.
            Assert.Equal("1234.?SIMCREDITSET", Utilities.composeSMS(unit, command));
        }
    }
}
