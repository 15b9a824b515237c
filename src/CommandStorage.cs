/*
 * Builds and serves a static catalogue of command definitions, grouped by communicator type,
 * language and device area. init creates the dictionary and fills it by building SimpleCommand and
 * CompositeCommand objects in turn and registering each through the addCommand overloads. Those
 * overloads fan a command out over Comunicator.TYPES and Comunicator.LANGUAGES and end in the
 * four-argument overload, which files it under the int from Command.hashCode. getCommands
 * recomputes that int for a requested triple and returns the matching list. init must run before
 * any getCommands call, because until then the dictionary field is null.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace CRS290NET
{
    /// <summary>
    /// Static registry with no instances; all state lives in the single dictionary below, so every
    /// caller in the program sees the same command lists.
    /// </summary>
    public class CommandStorage
    {
        /// <summary>
        /// Maps the int from Command.hashCode(type, language, area) to the commands for that
        /// triple, kept in the order they were registered. The key is only that int, so two triples
        /// that hash to the same value would share one list.
        /// </summary>
        private static Dictionary<int, List<Command>> commands;

        /// <summary>
        /// Fills the registry section by section (lights, outputs, partialized outputs, scenarios,
        /// climate, relays, SIM). Within one key, the order of the calls here is the order
        /// getCommands returns. For example, the LIGHTS list for COM_1942/EN holds STATUS, then ON,
        /// then OFF, provided Comunicator.TYPES contains COM_1942.
        /// </summary>
        public static void init() {
            // Replaces any previous dictionary outright, so calling init a second time starts from
            // empty instead of appending duplicates to the old lists.
            commands = new Dictionary<int, List<Command>>();
            // One variable is reused for every simple command. Each block must assign a new
            // SimpleCommand before setting fields, or it would overwrite a command already filed
            // under earlier keys.
            SimpleCommand command;

            /* Generali */

            command = new SimpleCommand();
            // The Name is the same constant for every language, while setText carries the
            // language-specific word. Code that looks up a command by Name can therefore stay
            // language-neutral.
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 51;
            command.setText("STATO");
            // The four-argument overload files this instance under exactly one key, here
            // COM_01941_RF, IT, LIGHTS.
            addCommand(ComunicatorTypes.COM_01941_RF, ComunicatorLanguages.IT, DeviceAreas.LIGHTS, command);
            // A new instance is built for each language, so the IT, EN and ES status commands are
            // separate objects that differ only in their text.
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 51;
            command.setText("STATUS");
            addCommand(ComunicatorTypes.COM_01941_RF, ComunicatorLanguages.EN, DeviceAreas.LIGHTS, command);
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 51;
            command.setText("ESTADO");
            addCommand(ComunicatorTypes.COM_01941_RF, ComunicatorLanguages.ES, DeviceAreas.LIGHTS, command); 

            // Same three-language status pattern, repeated for COM_1913. Each communicator type
            // gets its own instances too.
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 51;
            command.setText("STATO");
            addCommand(ComunicatorTypes.COM_1913, ComunicatorLanguages.IT, DeviceAreas.LIGHTS, command);
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 51;
            command.setText("STATUS");
            addCommand(ComunicatorTypes.COM_1913, ComunicatorLanguages.EN, DeviceAreas.LIGHTS, command);
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 51;
            command.setText("ESTADO");
            addCommand(ComunicatorTypes.COM_1913, ComunicatorLanguages.ES, DeviceAreas.LIGHTS, command); 

            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 51;
            command.setText("STATO");
            addCommand(ComunicatorTypes.COM_1942, ComunicatorLanguages.IT, DeviceAreas.LIGHTS, command);
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 51;
            command.setText("STATUS");
            addCommand(ComunicatorTypes.COM_1942, ComunicatorLanguages.EN, DeviceAreas.LIGHTS, command);
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 51;
            command.setText("ESTADO");
            addCommand(ComunicatorTypes.COM_1942, ComunicatorLanguages.ES, DeviceAreas.LIGHTS, command);

            // COM_01941_TP completes the lights status set. After this block, LIGHTS status exists
            // for four types in three languages, which makes twelve separate objects.
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 51;
            command.setText("STATO");
            addCommand(ComunicatorTypes.COM_01941_TP, ComunicatorLanguages.IT, DeviceAreas.LIGHTS, command);
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 51;
            command.setText("STATUS");
            addCommand(ComunicatorTypes.COM_01941_TP, ComunicatorLanguages.EN, DeviceAreas.LIGHTS, command);
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 51;
            command.setText("ESTADO");
            addCommand(ComunicatorTypes.COM_01941_TP, ComunicatorLanguages.ES, DeviceAreas.LIGHTS, command);


            // One ON instance is shared by all three languages. Each call below also loops over
            // every entry of Comunicator.TYPES, so with N types the same object lands in 3·N
            // lists.
            command = new SimpleCommand();
            command.Name = Constants.ACTIVE_COMMAND_NAME;
            command.ImageId = 52;
            command.setText("ON");
            // The language-and-area overload registers for every communicator type, not only the
            // four listed in the status blocks above.
            addCommand(ComunicatorLanguages.IT, DeviceAreas.LIGHTS, command);
            addCommand(ComunicatorLanguages.EN, DeviceAreas.LIGHTS, command);
            addCommand(ComunicatorLanguages.ES, DeviceAreas.LIGHTS, command);


            // Same sharing as ON: one OFF object is filed for every type under IT, EN and ES in
            // the LIGHTS area.
            command = new SimpleCommand();
            command.Name = Constants.DISABLE_COMMAND_NAME;
            command.ImageId = 53;
            command.setText("OFF");
            addCommand(ComunicatorLanguages.IT, DeviceAreas.LIGHTS, command);
            addCommand(ComunicatorLanguages.EN, DeviceAreas.LIGHTS, command);
            addCommand(ComunicatorLanguages.ES, DeviceAreas.LIGHTS, command);

            /* Uscite */
            command = new SimpleCommand();
            // Output status is registered only for COM_1942 and COM_01941_TP. A lookup of SAI for
            // COM_1913 or COM_01941_RF finds no status command.
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 54;
            command.setText("STATO");
            addCommand(ComunicatorTypes.COM_1942, ComunicatorLanguages.IT, DeviceAreas.SAI, command);
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 54;
            command.setText("STATUS");
            addCommand(ComunicatorTypes.COM_1942, ComunicatorLanguages.EN, DeviceAreas.SAI, command);
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 54;
            command.setText("ESTADO");
            addCommand(ComunicatorTypes.COM_1942, ComunicatorLanguages.ES, DeviceAreas.SAI, command);

            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 54;
            command.setText("STATO");
            addCommand(ComunicatorTypes.COM_01941_TP, ComunicatorLanguages.IT, DeviceAreas.SAI, command);
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 54;
            command.setText("STATUS");
            addCommand(ComunicatorTypes.COM_01941_TP, ComunicatorLanguages.EN, DeviceAreas.SAI, command);
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 54;
            command.setText("ESTADO");
            addCommand(ComunicatorTypes.COM_01941_TP, ComunicatorLanguages.ES, DeviceAreas.SAI, command);


            // The type-and-area overload loops over Comunicator.LANGUAGES, so this one instance
            // with the text "ON" serves every language for these two types.
            command = new SimpleCommand();
            command.Name = Constants.ACTIVE_COMMAND_NAME;
            command.ImageId = 55;
            command.setText("ON");
            addCommand(ComunicatorTypes.COM_1942, DeviceAreas.SAI, command);
            addCommand(ComunicatorTypes.COM_01941_TP, DeviceAreas.SAI, command);


            command = new SimpleCommand();
            command.Name = Constants.DISABLE_COMMAND_NAME;
            command.ImageId = 56;
            command.setText("OFF");
            addCommand(ComunicatorTypes.COM_1942, DeviceAreas.SAI, command);
            addCommand(ComunicatorTypes.COM_01941_TP, DeviceAreas.SAI, command);

            /* Uscite Parzializzate */
            command = new SimpleCommand();
            // Partialized outputs exist only for COM_1942. Both ON and OFF here carry a parameter
            // in addition to their text.
            command.Name = Constants.ACTIVE_COMMAND_NAME;
            command.ImageId = 55;
            // The flag is cleared here and on several commands further down (partialized outputs,
            // temperature queries, relays, SIM). Everywhere else it keeps its default.
            command.DeviceDependent = false;
            command.setText("SAIPAR.ON");
            // Declared here and reused for later parameters. Each reuse assigns a new
            // CommandParameter, so no two commands hold the same parameter object.
            CommandParameter parameter = new CommandParameter(3, Constants.SAIPAR_NUMBER_PARAMETER_NAME);
            command.addParameter(parameter);
            addCommand(ComunicatorTypes.COM_1942, DeviceAreas.SAI_PARTIALIZED, command);


            command = new SimpleCommand();
            command.Name = Constants.DISABLE_COMMAND_NAME;
            command.ImageId = 56;
            command.DeviceDependent = false;
            command.setText("SAIPAR.OFF");
            // A new parameter rather than the one from ON, keeping the OFF command's parameter
            // separate from the ON command's.
            parameter = new CommandParameter(3, Constants.SAIPAR_NUMBER_PARAMETER_NAME);
            command.addParameter(parameter);
            addCommand(ComunicatorTypes.COM_1942, DeviceAreas.SAI_PARTIALIZED, command);

            /* Scenari */
            command = new SimpleCommand();
            // Scenario ON uses the shared default image constant instead of a numeric id. It is
            // filed for COM_1942 and COM_01941_TP in every language.
            command.Name = Constants.ACTIVE_COMMAND_NAME;
            command.ImageId = Constants.DEFAULT_COMMAND_IMAGE;
            command.setText("ON");
            addCommand(ComunicatorTypes.COM_1942, DeviceAreas.SCENARI, command);
            addCommand(ComunicatorTypes.COM_01941_TP, DeviceAreas.SCENARI, command);

            /* Climatizzazione */

            command = new SimpleCommand();
            // Climate status is grouped by language rather than by type. Every one of the four
            // types gets its own instance per language, as in the lights section.
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 57;
            command.setText("STATO");
            addCommand(ComunicatorTypes.COM_1942, ComunicatorLanguages.IT, DeviceAreas.CONFORT, command);
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 57;
            command.setText("STATO");
            addCommand(ComunicatorTypes.COM_01941_TP, ComunicatorLanguages.IT, DeviceAreas.CONFORT, command);
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 57;
            command.setText("STATO");
            addCommand(ComunicatorTypes.COM_1913, ComunicatorLanguages.IT, DeviceAreas.CONFORT, command);
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 57;
            command.setText("STATO");
            addCommand(ComunicatorTypes.COM_01941_RF, ComunicatorLanguages.IT, DeviceAreas.CONFORT, command);


            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 57;
            command.setText("STATUS");
            addCommand(ComunicatorTypes.COM_1942, ComunicatorLanguages.EN, DeviceAreas.CONFORT, command);
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 57;
            command.setText("STATUS");
            addCommand(ComunicatorTypes.COM_01941_TP, ComunicatorLanguages.EN, DeviceAreas.CONFORT, command);
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 57;
            command.setText("STATUS");
            addCommand(ComunicatorTypes.COM_1913, ComunicatorLanguages.EN, DeviceAreas.CONFORT, command);
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 57;
            command.setText("STATUS");
            addCommand(ComunicatorTypes.COM_01941_RF, ComunicatorLanguages.EN, DeviceAreas.CONFORT, command);

            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 57;
            command.setText("ESTADO");
            addCommand(ComunicatorTypes.COM_1942, ComunicatorLanguages.ES, DeviceAreas.CONFORT, command);
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 57;
            command.setText("ESTADO");
            addCommand(ComunicatorTypes.COM_01941_TP, ComunicatorLanguages.ES, DeviceAreas.CONFORT, command);
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 57;
            command.setText("ESTADO");
            addCommand(ComunicatorTypes.COM_1913, ComunicatorLanguages.ES, DeviceAreas.CONFORT, command); 
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.ImageId = 57;
            command.setText("ESTADO");
            addCommand(ComunicatorTypes.COM_01941_RF, ComunicatorLanguages.ES, DeviceAreas.CONFORT, command);


            // Manual mode for the three non-RF types carries a temperature parameter. The RF
            // variant below is a separate object with no parameter.
            command = new SimpleCommand();
            command.Name = Constants.MANUAL_COMMAND_NAME;
            command.ImageId = 60;
            command.setText("MAN");
            CommandParameter temperatureParameter = new CommandParameter(1, Constants.TEMPERATURE_PARAMETER);
            command.addParameter(temperatureParameter);
            addCommand(ComunicatorTypes.COM_1942, DeviceAreas.CONFORT, command);
            addCommand(ComunicatorTypes.COM_01941_TP, DeviceAreas.CONFORT, command);
            addCommand(ComunicatorTypes.COM_1913, DeviceAreas.CONFORT, command);

            // COM_01941_RF gets MAN without a parameter. Its temperature is set through the
            // separate TEMP command registered further down.
            command = new SimpleCommand();
            command.Name = Constants.MANUAL_COMMAND_NAME;
            command.ImageId = 60;
            command.setText("MAN");
            addCommand(ComunicatorTypes.COM_01941_RF, DeviceAreas.CONFORT, command);

            // AUTO is built three times with identical fields, one object per language, whereas
            // OFF below shares one object across languages. Mutating one AUTO affects only its
            // language's lists.
            command = new SimpleCommand();
            command.Name = Constants.AUTO_COMMAND_NAME;
            command.ImageId = 62;
            command.setText("AUTO");
            addCommand(ComunicatorLanguages.IT, DeviceAreas.CONFORT, command);
            command = new SimpleCommand();
            command.Name = Constants.AUTO_COMMAND_NAME;
            command.ImageId = 62;
            command.setText("AUTO");
            addCommand(ComunicatorLanguages.EN, DeviceAreas.CONFORT, command);
            command = new SimpleCommand();
            command.Name = Constants.AUTO_COMMAND_NAME;
            command.ImageId = 62;
            command.setText("AUTO");
            addCommand(ComunicatorLanguages.ES, DeviceAreas.CONFORT, command); 


            // Antifreeze follows the manual-mode split. The non-RF types share one instance per
            // language that carries a temperature parameter, and RF gets a parameterless instance
            // of its own.
            command = new SimpleCommand();
            command.Name = Constants.ANTIFREEZE_COMMAND_NAME;
            command.ImageId = 63;
            command.setText("ANTIGELO");
            temperatureParameter = new CommandParameter(1, Constants.TEMPERATURE_PARAMETER);
            command.addParameter(temperatureParameter);
            addCommand(ComunicatorTypes.COM_1942, ComunicatorLanguages.IT, DeviceAreas.CONFORT, command);
            addCommand(ComunicatorTypes.COM_01941_TP, ComunicatorLanguages.IT, DeviceAreas.CONFORT, command);
            addCommand(ComunicatorTypes.COM_1913, ComunicatorLanguages.IT, DeviceAreas.CONFORT, command);

            // RF antifreeze has no parameter. Its temperature goes through the TEMP0 command
            // registered below.
            command = new SimpleCommand();
            command.Name = Constants.ANTIFREEZE_COMMAND_NAME;
            command.ImageId = 63;
            command.setText("ANTIGELO");
            addCommand(ComunicatorTypes.COM_01941_RF, ComunicatorLanguages.IT, DeviceAreas.CONFORT, command);

            command = new SimpleCommand();
            command.Name = Constants.ANTIFREEZE_COMMAND_NAME;
            command.ImageId = 63;
            command.setText("ANTIFREEZE");
            temperatureParameter = new CommandParameter(1, Constants.TEMPERATURE_PARAMETER);
            command.addParameter(temperatureParameter);
            addCommand(ComunicatorTypes.COM_1942, ComunicatorLanguages.EN, DeviceAreas.CONFORT, command);
            addCommand(ComunicatorTypes.COM_01941_TP, ComunicatorLanguages.EN, DeviceAreas.CONFORT, command);
            addCommand(ComunicatorTypes.COM_1913, ComunicatorLanguages.EN, DeviceAreas.CONFORT, command);

            command = new SimpleCommand();
            command.Name = Constants.ANTIFREEZE_COMMAND_NAME;
            command.ImageId = 63;
            command.setText("ANTIFREEZE");
            addCommand(ComunicatorTypes.COM_01941_RF, ComunicatorLanguages.EN, DeviceAreas.CONFORT, command);

            command = new SimpleCommand();
            command.Name = Constants.ANTIFREEZE_COMMAND_NAME;
            command.ImageId = 63;
            command.setText("ANTIHIELO");
            temperatureParameter = new CommandParameter(1, Constants.TEMPERATURE_PARAMETER);
            command.addParameter(temperatureParameter);
            addCommand(ComunicatorTypes.COM_1942, ComunicatorLanguages.ES, DeviceAreas.CONFORT, command);
            addCommand(ComunicatorTypes.COM_01941_TP, ComunicatorLanguages.ES, DeviceAreas.CONFORT, command);
            addCommand(ComunicatorTypes.COM_1913, ComunicatorLanguages.ES, DeviceAreas.CONFORT, command);

            command = new SimpleCommand();
            command.Name = Constants.ANTIFREEZE_COMMAND_NAME;
            command.ImageId = 63;
            command.setText("ANTIHIELO");
            addCommand(ComunicatorTypes.COM_01941_RF, ComunicatorLanguages.ES, DeviceAreas.CONFORT, command);


            // A single OFF instance is shared by IT, EN and ES across all types in the CONFORT
            // area.
            command = new SimpleCommand();
            command.Name = Constants.OFF_COMMAND_NAME;
            command.ImageId = 58;
            command.setText("OFF");
            addCommand(ComunicatorLanguages.IT, DeviceAreas.CONFORT, command);
            addCommand(ComunicatorLanguages.EN, DeviceAreas.CONFORT, command);
            addCommand(ComunicatorLanguages.ES, DeviceAreas.CONFORT, command);


            // Timed manual adds temperature first and hours second. The parameters are added in
            // that order here and in the EN and ES blocks, so any code that walks them in order
            // sees the same sequence for every language.
            command = new SimpleCommand();
            command.Name = Constants.TIMED_MANUAL_COMMAND_NAME;
            command.ImageId = 61;
            command.setText("MANTEMP");
            temperatureParameter = new CommandParameter(1, Constants.TEMPERATURE_PARAMETER);
            command.addParameter(temperatureParameter);
            CommandParameter hoursParameter = new CommandParameter(2, Constants.HOURS_PARAMETER);
            command.addParameter(hoursParameter);
            addCommand(ComunicatorTypes.COM_1942, ComunicatorLanguages.IT, DeviceAreas.CONFORT, command);
            addCommand(ComunicatorTypes.COM_01941_TP, ComunicatorLanguages.IT, DeviceAreas.CONFORT, command);
            addCommand(ComunicatorTypes.COM_1913, ComunicatorLanguages.IT, DeviceAreas.CONFORT, command);

            // The English text differs from the Italian and Spanish ones, which both use the same
            // word.
            command = new SimpleCommand();
            command.Name = Constants.TIMED_MANUAL_COMMAND_NAME;
            command.ImageId = 61;
            command.setText("TIMEDMAN");
            temperatureParameter = new CommandParameter(1, Constants.TEMPERATURE_PARAMETER);
            command.addParameter(temperatureParameter);
            hoursParameter = new CommandParameter(2, Constants.HOURS_PARAMETER);
            command.addParameter(hoursParameter);
            addCommand(ComunicatorTypes.COM_1942, ComunicatorLanguages.EN, DeviceAreas.CONFORT, command);
            addCommand(ComunicatorTypes.COM_01941_TP, ComunicatorLanguages.EN, DeviceAreas.CONFORT, command);
            addCommand(ComunicatorTypes.COM_1913, ComunicatorLanguages.EN, DeviceAreas.CONFORT, command);

            command = new SimpleCommand();
            command.Name = Constants.TIMED_MANUAL_COMMAND_NAME;
            command.ImageId = 61;
            command.setText("MANTEMP");
            temperatureParameter = new CommandParameter(1, Constants.TEMPERATURE_PARAMETER);
            command.addParameter(temperatureParameter);
            hoursParameter = new CommandParameter(2, Constants.HOURS_PARAMETER);
            command.addParameter(hoursParameter);
            addCommand(ComunicatorTypes.COM_1942, ComunicatorLanguages.ES, DeviceAreas.CONFORT, command);
            addCommand(ComunicatorTypes.COM_01941_TP, ComunicatorLanguages.ES, DeviceAreas.CONFORT, command);
            addCommand(ComunicatorTypes.COM_1913, ComunicatorLanguages.ES, DeviceAreas.CONFORT, command);

            // RF timed-manual commands take only the temperature parameter, not the hours
            // parameter the other types get.
            command = new SimpleCommand();
            command.Name = Constants.TIMED_MANUAL_COMMAND_NAME;
            command.ImageId = 61;
            command.setText("MANTEMP");
            temperatureParameter = new CommandParameter(1, Constants.TEMPERATURE_PARAMETER);
            command.addParameter(temperatureParameter);
            addCommand(ComunicatorTypes.COM_01941_RF, ComunicatorLanguages.IT, DeviceAreas.CONFORT, command);

            command = new SimpleCommand();
            command.Name = Constants.TIMED_MANUAL_COMMAND_NAME;
            command.ImageId = 61;
            command.setText("TIMEDMAN");
            temperatureParameter = new CommandParameter(1, Constants.TEMPERATURE_PARAMETER);
            command.addParameter(temperatureParameter);
            addCommand(ComunicatorTypes.COM_01941_RF, ComunicatorLanguages.EN, DeviceAreas.CONFORT, command);

            command = new SimpleCommand();
            command.Name = Constants.TIMED_MANUAL_COMMAND_NAME;
            command.ImageId = 61;
            command.setText("MANTEMP");
            temperatureParameter = new CommandParameter(1, Constants.TEMPERATURE_PARAMETER);
            command.addParameter(temperatureParameter);
            addCommand(ComunicatorTypes.COM_01941_RF, ComunicatorLanguages.ES, DeviceAreas.CONFORT, command);

            // Sets the manual temperature on COM_01941_RF alone, for every language. It reuses the
            // manual-mode image id.
            command = new SimpleCommand();
            command.Name = Constants.MANUAL_TEMPERATURE_COMMAND_NAME;
            command.ImageId = 60;
            command.setText("TEMP");
            temperatureParameter = new CommandParameter(1, Constants.TEMPERATURE_PARAMETER);
            command.addParameter(temperatureParameter);
            addCommand(ComunicatorTypes.COM_01941_RF, DeviceAreas.CONFORT, command);

            // RF-only counterpart for the antifreeze temperature, sharing the antifreeze image id.
            command = new SimpleCommand();
            command.Name = Constants.ANTIFREEZE_TEMPERATURE_COMMAND_NAME;
            command.ImageId = 63;
            command.setText("TEMP0");
            temperatureParameter = new CommandParameter(1, Constants.TEMPERATURE_PARAMETER);
            command.addParameter(temperatureParameter);
            addCommand(ComunicatorTypes.COM_01941_RF, DeviceAreas.CONFORT, command);

            // The off timer is built per language and carries only the hours parameter. The
            // English text differs from the other two.
            command = new SimpleCommand();
            command.Name = Constants.OFF_TIMER_COMMAND_NAME;
            command.ImageId = 59;
            command.setText("OFFTEMP");
            hoursParameter = new CommandParameter(2, Constants.HOURS_PARAMETER);
            command.addParameter(hoursParameter);
            addCommand(ComunicatorLanguages.IT, DeviceAreas.CONFORT, command);
            command = new SimpleCommand();
            command.Name = Constants.OFF_TIMER_COMMAND_NAME;
            command.ImageId = 59;
            command.setText("OFFTIMER");
            hoursParameter = new CommandParameter(2, Constants.HOURS_PARAMETER);
            command.addParameter(hoursParameter);
            addCommand(ComunicatorLanguages.EN, DeviceAreas.CONFORT, command);
            command = new SimpleCommand();
            command.Name = Constants.OFF_TIMER_COMMAND_NAME;
            command.ImageId = 59;
            command.setText("OFFTEMP");
            hoursParameter = new CommandParameter(2, Constants.HOURS_PARAMETER);
            command.addParameter(hoursParameter);
            addCommand(ComunicatorLanguages.ES, DeviceAreas.CONFORT, command);


            /* Menù nella sezione climatizzatori */

            CompositeCommand cCommand = new CompositeCommand();
            // A composite groups several simple commands under one Name and image, and it is filed
            // in the lists as a single entry.
            cCommand.Name = Constants.TEMPERATURES_COMMAND_NAME;
            cCommand.ImageId = 64;


            // Child commands set only text and a parameter, and they are reached through the
            // composite rather than filed under any key.
            command = new SimpleCommand();
            command.setText("T1");
            parameter = new CommandParameter(1, Constants.TEMPERATURE_1_COMMAND_NAME);
            command.addParameter(parameter);
            cCommand.addCommand(command);

            command = new SimpleCommand();
            command.setText("T2");
            parameter = new CommandParameter(1, Constants.TEMPERATURE_2_COMMAND_NAME);
            command.addParameter(parameter);
            cCommand.addCommand(command);

            command = new SimpleCommand();
            command.setText("T3");
            parameter = new CommandParameter(1, Constants.TEMPERATURE_3_COMMAND_NAME);
            command.addParameter(parameter);
            cCommand.addCommand(command);

            // This three-child composite, with short texts, goes to COM_1942 and COM_1913 in every
            // language.
            addCommand(ComunicatorTypes.COM_1942, DeviceAreas.CONFORT, cCommand);
            addCommand(ComunicatorTypes.COM_1913, DeviceAreas.CONFORT, cCommand);


            // A second composite with the same Name and image but longer child texts, for
            // COM_01941_TP and COM_01941_RF.
            cCommand = new CompositeCommand();
            cCommand.Name = Constants.TEMPERATURES_COMMAND_NAME;
            cCommand.ImageId = 64;


            command = new SimpleCommand();
            command.setText("TEMP1");
            parameter = new CommandParameter(1, Constants.TEMPERATURE_1_COMMAND_NAME);
            command.addParameter(parameter);
            cCommand.addCommand(command);

            command = new SimpleCommand();
            command.setText("TEMP2");
            parameter = new CommandParameter(1, Constants.TEMPERATURE_2_COMMAND_NAME);
            command.addParameter(parameter);
            cCommand.addCommand(command);

            command = new SimpleCommand();
            command.setText("TEMP3");
            parameter = new CommandParameter(1, Constants.TEMPERATURE_3_COMMAND_NAME);
            command.addParameter(parameter);
            cCommand.addCommand(command);

            addCommand(ComunicatorTypes.COM_01941_TP, DeviceAreas.CONFORT, cCommand);
            addCommand(ComunicatorTypes.COM_01941_RF, DeviceAreas.CONFORT, cCommand);


            // Only COM_1913 gets this query. It has no parameters and its text starts with a
            // question mark, like the SIM query below.
            command = new SimpleCommand();
            command.Name = Constants.TEMPERATURE_VALUES_COMMAND_NAME;
            command.DeviceDependent = false;
            command.ImageId = 66;
            command.setText("?T1T2T3");
            addCommand(ComunicatorTypes.COM_1913, DeviceAreas.CONFORT, command);


            // Alarm bounds exist only for COM_1913. The lower-bound child is added before the
            // upper-bound child, so that order is what the composite holds.
            cCommand = new CompositeCommand();
            cCommand.Name = Constants.ALARM_TEMPERATURES_COMMAND_NAME;
            cCommand.ImageId = 65;

            command = new SimpleCommand();
            command.setText("ATEMP.AT0");
            command.DeviceDependent = false;
            parameter = new CommandParameter(1, Constants.ALARM_TEMPERATURE_LOWER_BOUND_COMMAND_NAME);
            command.addParameter(parameter);
            cCommand.addCommand(command);

            command = new SimpleCommand();
            command.setText("ATEMP.AT1");
            command.DeviceDependent = false;
            parameter = new CommandParameter(1, Constants.ALARM_TEMPERATURE_UPPER_BOUND_COMMAND_NAME);
            command.addParameter(parameter);
            cCommand.addCommand(command);

            addCommand(ComunicatorTypes.COM_1913, DeviceAreas.CONFORT, cCommand);


            /* Relè */
            command = new SimpleCommand();
            // Relay status is filed under NO_AREA and only for COM_01941_TP. It is what the
            // two-argument getCommands returns for that type, while other types get an empty list.
            // No ImageId is set.
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.setText("STATO");
            command.DeviceDependent = false;
            addCommand(ComunicatorTypes.COM_01941_TP, ComunicatorLanguages.IT, DeviceAreas.NO_AREA, command);
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.setText("STATUS");
            command.DeviceDependent = false;
            addCommand(ComunicatorTypes.COM_01941_TP, ComunicatorLanguages.EN, DeviceAreas.NO_AREA, command);
            command = new SimpleCommand();
            command.Name = Constants.STATUS_COMMAND_NAME;
            command.setText("ESTADO");
            command.DeviceDependent = false;
            addCommand(ComunicatorTypes.COM_01941_TP, ComunicatorLanguages.ES, DeviceAreas.NO_AREA, command); 



            /* SIM */
            command = new SimpleCommand();
            // The SIM commands go to COM_1913 and COM_1942 only. Each instance is shared across
            // all languages through the type-and-area overload.
            command.DeviceDependent = false;
            command.Name = Constants.CREDIT_SET_CALL_COMMAND_NAME;
            command.setText("SIMCREDITSET.C");
            parameter = new CommandParameter(3, Constants.CREDIT_SET_NUMBER_PARAMETER_NAME);
            command.addParameter(parameter);
            addCommand(ComunicatorTypes.COM_1913, DeviceAreas.SIM, command);
            addCommand(ComunicatorTypes.COM_1942, DeviceAreas.SIM, command);


            command = new SimpleCommand();
            command.DeviceDependent = false;
            command.Name = Constants.CREDIT_SET_SMS_COMMAND_NAME;
            command.setText("SIMCREDITSET.S");
            parameter = new CommandParameter(3, Constants.CREDIT_SET_NUMBER_PARAMETER_NAME);
            command.addParameter(parameter);
            // The SMS variant takes the number parameter first and the text parameter second. The
            // call variant above takes only the number.
            parameter = new CommandParameter(4, Constants.CREDIT_SET_TEXT_PARAMETER_NAME);
            command.addParameter(parameter);
            addCommand(ComunicatorTypes.COM_1913, DeviceAreas.SIM, command);
            addCommand(ComunicatorTypes.COM_1942, DeviceAreas.SIM, command);


            // Reads back the stored credit settings. Like the request command below, it carries no
            // parameters.
            command = new SimpleCommand();
            command.DeviceDependent = false;
            command.Name = Constants.CREDIT_GET_PARAMETERS_COMMAND_NAME;
            command.setText("?SIMCREDITSET");
            addCommand(ComunicatorTypes.COM_1913, DeviceAreas.SIM, command);
            addCommand(ComunicatorTypes.COM_1942, DeviceAreas.SIM, command);


            command = new SimpleCommand();
            command.DeviceDependent = false;
            command.Name = Constants.CREDIT_REQUEST_COMMAND_NAME;
            command.setText("SIMCREDIT");
            addCommand(ComunicatorTypes.COM_1913, DeviceAreas.SIM, command);
            addCommand(ComunicatorTypes.COM_1942, DeviceAreas.SIM, command);
        }

        /// <summary>
        /// Core registration that every other overload ends in. It does not check for duplicates,
        /// so registering the same command twice for one triple stores it twice.
        /// </summary>
        private static void addCommand(ComunicatorTypes type, ComunicatorLanguages language, DeviceAreas area, Command command) {
            int hash = Command.hashCode(type, language, area);
            // Creates the list the first time a key is seen. Keys that never receive a command
            // have no entry at all, which getCommands handles by returning an empty list.
            if (!commands.ContainsKey(hash))
                commands.Add(hash, new List<Command>());
            commands[hash].Add(command);
        }

        /// <summary>
        /// Files the command under NO_AREA for every type and language pair. With T types and L
        /// languages, that is T·L calls to the core overload, all holding the same instance.
        /// </summary>
        private static void addCommand(Command command) {
            // The collections are iterated as ints and cast back to the enums, so the key always
            // comes from each entry's numeric value.
            foreach (int type in Comunicator.TYPES) {
                foreach (int language in Comunicator.LANGUAGES) {
                    addCommand((ComunicatorTypes)type, (ComunicatorLanguages)language, DeviceAreas.NO_AREA, command);
                }
            }
        }

        /// <summary>
        /// Registers under NO_AREA for one language across every communicator type.
        /// </summary>
        private static void addCommand(ComunicatorLanguages language, Command command) {
            foreach (int type in Comunicator.TYPES) {
                addCommand((ComunicatorTypes)type, language, DeviceAreas.NO_AREA, command);
            }
        }

        /// <summary>
        /// Registers one language and area across every type in Comunicator.TYPES. The shared ON,
        /// OFF and AUTO commands above go through here.
        /// </summary>
        private static void addCommand(ComunicatorLanguages language, DeviceAreas area, Command command) {
            foreach (int type in Comunicator.TYPES) {
                addCommand((ComunicatorTypes)type, language, area, command);
            }
        }

        /// <summary>
        /// Registers one type and area across every language in Comunicator.LANGUAGES, giving all
        /// languages the same instance and therefore the same text.
        /// </summary>
        private static void addCommand(ComunicatorTypes type, DeviceAreas area, Command command) {
            foreach (int language in Comunicator.LANGUAGES) {
                addCommand(type, (ComunicatorLanguages)language, area, command);
            }
        }

        /// <summary>
        /// Returns the list stored for the triple when it exists, or a new empty list when it does
        /// not. In the stored case the caller receives the registry's own List, so adding or
        /// removing items changes what later callers see.
        /// </summary>
        public static List<Command> getCommands(ComunicatorTypes type, ComunicatorLanguages language, DeviceAreas area) {
            List<Command> ret = new List<Command>();
            int hash = Command.hashCode(type, language, area);
            // The key test followed by the indexer looks the dictionary up twice. The fresh list
            // made above is simply discarded when the key is present.
            if (commands.ContainsKey(hash))
                ret = commands[hash];
            return ret;
        }

        /// <summary>
        /// Shorthand for the three-argument lookup with DeviceAreas.NO_AREA. After init, it returns
        /// the relay status command for COM_01941_TP and empty lists for the other types.
        /// </summary>
        public static List<Command> getCommands(ComunicatorTypes type, ComunicatorLanguages language) {
            List<Command> ret = new List<Command>();
            int hash = Command.hashCode(type, language, DeviceAreas.NO_AREA);
            if (commands.ContainsKey(hash))
                ret = commands[hash];
            return ret;
        }
    }


}
