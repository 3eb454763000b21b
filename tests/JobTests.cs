/*
 * Each test feeds Program.Main a script of typed commands on standard input and gets back, in
 * order, the values that its show commands print. Console redirection is process-wide. The scene,
 * PlayerPrefs and QualitySettings are also read after a run returns. Tests run side by side would
 * mix their input and output, so the assembly attribute turns parallel runs off.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of shared/jobs.md, each played through the start with typed commands.
public class JobTests
{
	/// <summary>
	/// Starts and ends with a newline so it can sit between raw strings, which have none at their
	/// ends. After 5.1 s in Zona_Frete the job menu is open and time is stopped. It picks load 0,
	/// then clicks bnt_Pausa, which per the pause test hides the menu and sets timeScale back to 1,
	/// so later waits advance game time.
	/// </summary>
	public const string Pickup = "\nenter Truck Zona_Frete\nwait 5.1\nclick bnt_Carga0\nclick bnt_Pausa\nexit Truck Zona_Frete\n";

	// Runs the start on a fresh scene with these commands as its input; gives what each show printed.
	public static string[] Play(string commands, params string[] args)
	{
		var output = new StringWriter();
		// Kept so the finally block can restore the real console even if Main throws; otherwise
		// later tests would write into this writer.
		TextWriter console = Console.Out;
		Console.SetOut(output);
		Console.SetIn(new StringReader(commands));
		try { Program.Main(args); }
		finally { Console.SetOut(console); }
		// Also fails when the run writes an error out instead of throwing it.
		Assert.DoesNotContain("Exception", output.ToString());
		// A line "x = (20.00, 0.00, 20.00)" yields "(20.00, 0.00, 20.00)": the text after the
		// first " = " is taken, and Trim drops spaces and a trailing \r, so an empty value comes
		// back as "".
		return output.ToString().Split('\n').Where(line => line.Contains(" = ")).Select(line => line.Substring(line.IndexOf(" = ") + 3).Trim()).ToArray();
	}

	/// <summary>
	/// "(0.00, 3.70, -5.00)" becomes {0, 3.7, -5}, so one component can be range-checked.
	/// </summary>
	public static float[] Vector(string shown) { return shown.Trim('(', ')').Split(", ").Select(float.Parse).ToArray(); }

	[Fact]
	public void PauseButtonStopsTheGameAndResumesIt()
	{
		string[] shown = Play("""
			wait 0.1
			show Menu_Float GameObject active
			click bnt_Pausa
			show Menu_Float GameObject active
			show Menu_Float Time timeScale
			show Menu_Float Time time
			wait 1
			show Menu_Float Time time
			click bnt_Pausa
			show Menu_Float GameObject active
			show Menu_Float Time timeScale
			""");
		// shown[3] is Time.time read while paused; using it for both time slots passes only if a 1
		// s wait at timeScale 0 leaves time unchanged, whatever its value.
		Assert.Equal(new[] { "False", "True", "0", shown[3], shown[3], "False", "1" }, shown);
	}

	[Fact]
	public void MoneyIsShownWithItsOffset()
	{
		string[] shown = Play("""
			wait 0.1
			show dinheiro_Behaviour Text text
			show Dinheiro _dinheiroBehavour DinTotal
			""");
		Assert.Equal("R$: " + shown[1], shown[0]);
		Assert.Equal(1000, float.Parse(shown[1]), 0.01);
	}

	[Fact]
	public void YardRequestsAJobAfterTenSeconds()
	{
		string[] shown = Play("""
			wait 2.1
			show Posicao_FreteFinal GameObject active
			enter Truck Empresa
			wait 1
			show Mensagem_Empresa Text text
			wait 9.5
			show Mensagem_Empresa Text text
			show FreteIcon Transform position
			show Posicao_FreteFinal GameObject active
			wait 5
			show Mensagem_Empresa GameObject active
			""");
		// 1 s after the truck enters, the yard asks it to wait; by 10.5 s the job is requested,
		// FreteIcon is at (20, 10, 20) and the marker is on; 5 s later the message is hidden.
		Assert.Equal(new[] { "False", "Para solicitar um serviço nessa empresa, aguarde alguns instantes",
			"Serviço solicitado! Dirija-se ate o local demarcado dentro da empresa para carregar", "(20.00, 10.00, 20.00)", "True", "False" }, shown);
	}

	[Fact]
	public void PickupZoneOpensTheJobMenuAndTowsTheChosenLoad()
	{
		string[] shown = Play("""
			enter Truck Zona_Frete
			wait 2
			show Barra_Frete_Preenchimento RectTransform sizeDelta
			wait 3.1
			show Menu_Float GameObject active
			show Menu_Float Time timeScale
			click bnt_Carga1
			show Truck Transform position
			show Carga GameObject name
			show Carga Transform position
			show Truck ConfigurableJoint connectedBody
			show Zona_Frete frete_script Frete_NameState
			""");
		// Both bar widths fit a 500-wide bar filled in proportion to the wait: 2 of 5 s here gives
		// 200, 5 of 10 s at delivery gives 250. Load 1 spawns as Carreta_Toras 10 behind the truck
		// on z and hangs on its joint.
		Assert.Equal(new[] { "(200.00, 39.00)", "True", "0", "(20.00, 0.00, 20.00)", "Carreta_Toras(Clone)", "(20.00, 0.00, 10.00)",
			"Carreta_Toras(Clone)", "OCUPADO" }, shown);
		Assert.Equal("OCUPADO", PlayerPrefs.GetString("FRETE_STATE"));
	}

	[Fact]
	public void DeliveredLoadIsPaidAndRemoved()
	{
		string[] shown = Play("""
			enter Truck Empresa
			wait 10.5
			exit Truck Empresa
			""" + Pickup + """
			move Carga -20 0 40
			enter Carga Zona_Entrega
			wait 5
			show Barra_Entrega_Preenchimento RectTransform sizeDelta
			wait 5.1
			show Menu_Recompensa GameObject active
			show txt_Descontos Text text
			show txt_Total Text text
			show Dinheiro _dinheiroBehavour dinheiro
			click bnt_Dirigir
			wait 0.02
			show Dinheiro _dinheiroBehavour dinheiro
			show Truck ConfigurableJoint connectedBody
			show Zona_Frete frete_script Frete_NameState
			wait 2.9
			show Posicao_FreteFinal GameObject active
			wait 0.2
			show Posicao_FreteFinal GameObject active
			""");
		Assert.Equal(new[] { "(250.00, 39.00)", "True", "Total de descontos: 100", "Total : 200" }, shown.Take(4));
		// shown[4] and shown[5] are the money before and after bnt_Dirigir, so they are compared
		// by difference: the click adds the 200 total.
		Assert.Equal(float.Parse(shown[4]) + 200, float.Parse(shown[5]), 0.01);
		// The marker stays on for between 2.9 and 3.1 s after payment.
		Assert.Equal(new[] { "Null_Carga", "DISPONIVEL", "True", "False" }, shown.Skip(6));
		Assert.Null(GameObject.FindGameObjectWithTag("Carga"));
	}

	[Fact]
	public void ShopReplacesTheTruckAndTheOtherScriptsFollowIt()
	{
		string[] shown = Play("""
			wait 0.1
			enter Truck Loja
			show Menu_Loja GameObject active
			click bnt_Caminhao1
			show Menu_Loja GameObject active
			wait 0.04
			show Truck GameObject name
			show Truck Transform position
			show Camera Transform position
			click bnt_Farol
			wait 0.02
			show Farol GameObject active
			""");
		// Caminhao_Bau replaces Caminhao, and the camera sits 3.7 up and 5 behind it, as it does
		// behind the first truck; bnt_Farol now drives the new truck's Farol.
		Assert.Equal(new[] { "True", "False", "Caminhao_Bau(Clone)", "(-20.00, 0.00, 5.00)", "(-20.00, 3.70, 0.00)", "True" }, shown);
		Assert.Null(GameObject.Find("Caminhao"));
	}

	[Fact]
	public void CameraOrbitsBehindTheTruckAndZoomsWithTheWheel()
	{
		string[] shown = Play("""
			wait 0.02
			show Camera Transform position
			axis BTS X 1
			wait 0.2
			axis BTS X 0
			show Camera WowCamera x
			axis Mouse ScrollWheel 0.5
			wait 0.02
			axis Mouse ScrollWheel 0
			show Camera WowCamera distance
			""");
		// 0.2 s of full BTS X input turns x to 50; one 0.02 s step of wheel input 0.5 leaves
		// distance at 3.
		Assert.Equal(new[] { "(0.00, 3.70, -5.00)", "50", "3" }, shown);
	}

	[Fact]
	public void CameraLockTogglesAndFollowsTheTruckHeading()
	{
		string[] shown = Play("""
			wait 0.02
			key F2
			wait 0.02
			show Camera WowCamera camFreeze
			show bnt_LockCamera Image color
			click bnt_LockCamera
			show Camera WowCamera camFreeze
			show bnt_LockCamera Image color
			move Truck 0 0 0 90
			click bnt_LockCamera
			wait 2
			show Camera Transform eulerAngles
			""");
		// F2 freezes the camera and turns the button green, and a click reverses both; after the
		// truck turns to 90 and the lock is clicked again, yaw is within 85 to 90 at 2 s.
		Assert.Equal(new[] { "True", "RGBA(0.000, 1.000, 0.000, 1.000)", "False", "RGBA(1.000, 1.000, 1.000, 1.000)" }, shown.Take(4));
		Assert.InRange(Vector(shown[4])[1], 85, 90);
	}

	[Fact]
	public void HornPlaysOneClipAtATimeUntilPressedAgain()
	{
		string[] shown = Play("""
			click bnt_Buzina
			wait 0.1
			show bnt_Buzina AudioSource oneShot
			show bnt_Buzina AudioSource oneShots
			wait 1
			show bnt_Buzina AudioSource oneShots
			click bnt_Buzina
			wait 0.1
			show bnt_Buzina AudioSource oneShot
			show bnt_Buzina AudioSource oneShots
			""");
		// A second play of the clip starts within a second; the second click stops it, leaving no
		// clip and the count at 2.
		Assert.Equal(new[] { "Buzina_Grave", "1", "2", "", "2" }, shown);
	}

	[Fact]
	public void LightButtonsAndSliderDriveTheTrucksLights()
	{
		string[] shown = Play("""
			wait 0.02
			click bnt_Farol
			value Slider_SETA 2
			wait 0.04
			show Farol GameObject active
			show Seta_Esquerda GameObject active
			show Seta_Direita GameObject active
			click bnt_Pisca
			""" + string.Concat(Enumerable.Repeat("\nwait 0.1\nshow Seta_Direita GameObject active", 10)));
		// The repeated block starts with a newline to join the raw string; the right arrow,
		// sampled every 0.1 s for 1 s, must be seen both on and off.
		Assert.Equal(new[] { "True", "True", "True" }, shown.Take(3));
		Assert.Contains("True", shown.Skip(3));
		Assert.Contains("False", shown.Skip(3));
	}

	[Fact]
	public void QualityButtonSetsItsLevel()
	{
		Play("""
			gui Good
			wait 0.02
			""");
		Assert.Equal(3, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void SoftCrashAndTheSurfaceUnderTheWheels()
	{
		string[] shown = Play("""
			move Truck 40 0 0
			wait 0.02
			hit Truck Cone 5
			show Truck AudioSource oneShot
			show Truck AudioSource oneShotVolume
			show Truck AudioSource pitch
			show Som_Terra GameObject active
			show Som_Asfalto GameObject active
			show Som_Madeira GameObject active
			""");
		// At x = 40, only Som_Terra is on; a speed-5 hit plays the light clip at volume 0.01.
		Assert.Equal(new[] { "Batida_Leve", "0.01" }, shown.Take(2));
		Assert.InRange(float.Parse(shown[2]), 0.75f, 1.5f);
		Assert.Equal(new[] { "True", "False", "False" }, shown.Skip(3));
	}

	[Fact]
	public void KnockedConeReturnsAfterFifteenSeconds()
	{
		string[] shown = Play("""
			wait 0.02
			move Cone 9 0 9 45
			hit Cone Truck 5
			wait 14.9
			show Cone Transform position
			wait 0.2
			show Cone Transform position
			show Cone Transform eulerAngles
			""");
		// The cone stays put for 14.9 s, and by 15.1 s it is back at (5, 0.5, 10) with its 45°
		// turn undone.
		Assert.Equal(new[] { "(9.00, 0.00, 9.00)", "(5.00, 0.50, 10.00)", "(0.00, 0.00, 0.00)" }, shown);
	}

	[Fact]
	public void SteeringWheelModelTurnsWithTheAxisAndEasesBack()
	{
		string[] shown = Play("""
			axis Horizontal 1
			wait 0.5
			show Volante Transform eulerAngles
			axis Horizontal 0
			wait 3
			show Volante Transform eulerAngles
			""");
		// Euler angles come back in 0 to 360, so 300 to 340 is a turn of 20 to 60 the negative
		// way; after release, 355 to 360 is within 5 of rest.
		Assert.InRange(Vector(shown[0])[2], 300, 340);
		Assert.InRange(Vector(shown[1])[2], 355, 360);
	}
}
