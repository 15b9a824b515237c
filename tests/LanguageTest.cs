/*
 * Checks that a language saved with store() is in effect again after State.init(), and that
 * setting State.Language switches the texts from Resources and Utilities.getTranslation at once.
 */
using CRS290NET;
using CRS290NET.Properties;
using Xunit;

namespace CRS290NET.Tests
{
    public class LanguageTest
    {
        [Fact]
        public void StoredLanguageShowsItsTextsAfterARestart()
        {
            State state = TestState.fresh();
            try
            {
                state.Language = State.IT;
                state.store();
                // init() reloads the stored state, as a restart of the program would.
                State.init();
                Assert.Equal("Salva", Resources.save);
                Assert.Equal("Preferiti", Utilities.getTranslation("showBookmarkTitle"));

                State.getInstance().Language = State.ES;
                // The texts change as soon as Language is set, with no store or init.
                Assert.Equal("Guardar", Resources.save);

                State.getInstance().Language = State.EN;
                Assert.Equal("Save", Resources.save);
            }
            finally
            {
                // English is restored even if an assertion fails, because later tests compare
                // against English resource texts.
                State.getInstance().Language = State.EN;
            }
        }
    }
}
