using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace CRS290NET
{
	/// <summary>
	/// Builds the message for every command over every language, communicator type and area, using
	/// fixed dummy number, password and parameter values.
	/// </summary>
	public class CommandsTest
	{
		public static void test() 
		{
			for (short i = 0; i < Comunicator.LANGUAGES.Length; i++) 
			{
                for (short j = 0; j < Comunicator.TYPES.Length; j++)
				{
			        Comunicator comunicator = Comunicator.getComunicator((ComunicatorTypes) Comunicator.TYPES[j]);
			        comunicator.PhoneNumber = "+0123456789";
			        comunicator.Password = "1234";
			        comunicator.Language = (ComunicatorLanguages) Comunicator.LANGUAGES[i];
			
			        // for each comunicator i have to test all commands for each device available for it
			        for (short k = 0; k < Device.AREAS.Length + 1; k++)  
			        {
				        Device device = new Device();
				        // the last iteration uses no area
				        if (k == 4) 
				        {
					        device.Area = DeviceAreas.NO_AREA;
				        }
				        else 
				        {
					        device.Area = (DeviceAreas) Device.AREAS[k];
				        }
				        device.Code = "DEV";
				        List<Command> comandi = CommandStorage.getCommands(comunicator.getType(), comunicator.Language, device.Area);
				        if (comandi.Count != 0) 
				        {
					        for (int l = 0; l < comandi.Count; l ++)
					        {
						        Command command = (Command) comandi[l];
						
						        // here i check the size of array list containing parameters
						        IList parameters = command.getParameters();
						        List<String> parameterValues = new List<String>();
						
						        // if s empty try simple command
						        if (parameters.Count == 0) 
						        {
							        Utilities.composeSMS(comunicator, command, device);
						        }
						        else 
						        {
							        //for each type of parameter a built in value
							        //with arbitrarly choosen values
							        foreach (CommandParameter cp in parameters) 
							        {
								
								        // Type codes 1-4 get sample values; any other type adds
								        // nothing, so parameterValues ends up shorter than
								        // parameters.
								        switch (cp.Type)	
								        {
									        case 2:
										        parameterValues.Add("22");
                                                break;
                                                
									        case 1:
										        parameterValues.Add("2,3");
										        break;
									        case 3:
										        parameterValues.Add("404");
										        break;
									        case 4:
										        parameterValues.Add("CREDIT LEFT");
										        break;
								        }
							
							        }
							
							        Utilities.composeSMS(comunicator, command, device, parameterValues);
						        }
					        }
				        }
			        }

			        // commands that are not bound to a device
			        List<Command> commands = CommandStorage.getCommands(comunicator.getType(), comunicator.Language);
			
			        if (commands.Count != 0) 
			        {
				        for (int m = 0; m < commands.Count; m ++)
				        {
                            Utilities.composeSMS(comunicator, commands[m]);
                        }
			        }
		        }
	        }
		}
	}
}
