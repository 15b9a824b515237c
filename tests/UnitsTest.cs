/*
 * Checks the list of units and the rules around it. Units are added to a fresh State and moved,
 * capped or removed, and the stored file and rebuilt panels are checked. Further tests cover the
 * wrong-code counter, the size of the shown screen, and the exit and back items. Tests that need
 * focus or the main window show the shared GSMCRSMainForm and hide it again in finally.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CRS290NET;
using CRS290NET.gui;
using CRS290NET.gui.controller;
using CRS290NET.Properties;
using Xunit;

namespace CRS290NET.Tests
{
    public class UnitsTest
    {
        /// <summary>
        /// Returns a 01942 unit that differs from the default one only in its name.
        /// </summary>
        private static Comunicator named(string name)
        {
            Comunicator unit = TestState.unit1942();
            unit.Name = name;
            return unit;
        }

        [Fact]
        public void UnitListMovesAUnitAndStoresTheOrder()
        {
            State state = TestState.fresh();
            Comunicator a = named("A"), b = named("B"), c = named("C");
            state.addComunicator(a);
            state.addComunicator(b);
            state.addComunicator(c);
            ShowComunicatorPanel panel = new ShowComunicatorPanel();
            Assert.Equal(3, TestState.find<ShowComunicatorPanel.ComunicatorButtom>(panel).Count);

            // Starting from [A, B, C], moving A down gives [B, A, C], and moving C up then gives
            // [B, C, A].
            state.moveDown(a);
            state.moveUp(c);

            // The order is read from the file, so each move is stored right away.
            Assert.Equal(new[] { "B", "C", "A" }, Utilities.readFromFile().getSortedComunicators().ConvertAll(u => u.Name).ToArray());
            // B is now first and A is now last.
            Assert.False(state.hasBefore(b));
            Assert.False(state.hasAfter(a));
        }

        [Fact]
        public void NoMoreThanMaxUnitsAndSetupOffersNoNewOneThen()
        {
            State state = TestState.fresh();
            // The loop tries to add MAX_COMUNICATORS + 1 units; the last one is refused.
            for (int i = 0; i <= State.MAX_COMUNICATORS; i++)
            {
                state.addComunicator(named("U" + i));
            }

            Assert.Equal(State.MAX_COMUNICATORS, state.countComunicators());
            SetupPanel setup = new SetupPanel(Constants.NO_PARENT);
            // The setup screen shows one button per unit plus a single application button, and no
            // new-unit item while the list is full.
            Assert.Equal(State.MAX_COMUNICATORS, TestState.find<SetupPanel.SetupComunicatorButton>(setup).Count);
            Assert.Single(TestState.find<SetupPanel.SetupApplicationButton>(setup));
            Assert.DoesNotContain(Resources.newComunicator, TestState.menu(setup));

            // Removing one unit frees a slot, so a rebuilt setup screen offers new-unit again.
            state.removeComunicator(state.Comunicators[0]);
            Assert.Contains(Resources.newComunicator, TestState.menu(new SetupPanel(Constants.NO_PARENT)));
        }

        [Fact]
        public void LastAllowedWrongCodeResetsItTo0000()
        {
            Comunicator unit = TestState.unit1942();
            // After i wrong codes the remaining tries are PASSWORD_LIMIT - i; for example, 1 wrong
            // code leaves PASSWORD_LIMIT - 1.
            for (int i = 1; i < Constants.PASSWORD_LIMIT; i++)
            {
                unit.addWrongPasswordTrial();
                Assert.Equal(Constants.PASSWORD_LIMIT - i, unit.PasswordTries);
            }

            // The last allowed wrong code throws, resets the code to RESET_PASSWORD and sets the
            // tries back to PASSWORD_LIMIT.
            Assert.Throws<WrongPasswordException>(() => unit.addWrongPasswordTrial());
            Assert.Equal(Comunicator.RESET_PASSWORD, unit.Password);
            Assert.Equal(Constants.PASSWORD_LIMIT, unit.PasswordTries);
        }

        [Fact]
        public void ShownScreenFillsTheWindow()
        {
            TestState.fresh();
            GSMCRSMainForm form = GSMCRSMainForm.getInstance();
            form.Show();
            try
            {
                GSMCRSMainForm.setMainPanel(new ShowComunicatorPanel());

                // setMainPanel gives the panel the full client width of the form.
                Assert.Equal(form.ClientSize.Width, TestState.shown().Width);
            }
            finally
            {
                form.Hide();
            }
        }

        [Fact]
        public void TopScreensExitAndOthersGoBack()
        {
            TestState.fresh();
            MainMenu top = new ShowComunicatorPanel().getMenuPanel();
            MainMenu setup = new SetupPanel(Constants.NO_PARENT).getMenuPanel();

            // A top screen's right-hand item is an ExitItem, while setup shows back instead.
            Assert.IsType<ApplicationPanel.ExitItem>(top.MenuItems[1]);
            Assert.Equal(Resources.back, setup.MenuItems[1].Text);
        }

        [Fact]
        public void ExitFromANewUnitWarnsThatItsChangesAreLost()
        {
            TestState.fresh();
            MenuItem exit = new EditComunicatorPanel(Constants.NO_PARENT).getMenuPanel().MenuItems[1];

            // dialogText clicks exit, waits for the CustomDialog, reads its second label and
            // answers No, so the test does not block.
            Assert.Equal(Resources.abortConfComText, TestState.dialogText(exit.PerformClick));
        }

        [Fact]
        public void FocusedOnlyUnitOffersRun()
        {
            State state = TestState.fresh();
            state.addComunicator(named("A"));
            GSMCRSMainForm form = GSMCRSMainForm.getInstance();
            form.Show();
            try
            {
                ShowComunicatorPanel panel = new ShowComunicatorPanel();
                GSMCRSMainForm.setMainPanel(panel);
                TestState.find<ShowComunicatorPanel.ComunicatorButtom>(panel)[0].Focus();

                // With one unit focused, the menu holds only run, setup and help.
                Assert.Equal(new[] { Resources.run, Resources.setup, Resources.help }, TestState.menu(panel).ToArray());
            }
            finally
            {
                form.Hide();
            }
        }
    }
}
