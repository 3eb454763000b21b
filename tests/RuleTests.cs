/*
 * Pins down the branches that the job tests pass through: where each truck carries its load,
 * refused and cancelled loads, colliders other than the truck, reward counting, sound thresholds,
 * camera limits and launch arguments. It uses Play, Vector and Pickup through using static.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static JobTests;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests
{
	[Fact]
	public void NonArticulatedTruckCarriesItsLoadOnTheChassisUntilCancelled()
	{
		string[] shown = Play("""
			wait 0.02
			enter Truck Loja
			click bnt_Caminhao1
			wait 0.1
			exit Truck Loja
			enter Truck Zona_Frete
			wait 5.1
			click bnt_Carga0
			show Carga GameObject name
			show Carga Transform parent
			show Carga Transform position
			click bnt_Cancelar
			click bnt_Pausa
			wait 1.1
			show Zona_Frete frete_script Frete_NameState
			""");
		// The Caixas load is parented to the truck, 1.5 up and 2 behind the pickup spot at (20, 0,
		// 20).
		Assert.Equal(new[] { "Caixas(Clone)", "Caminhao_Bau(Clone)", "(20.00, 1.50, 18.00)", "DISPONIVEL" }, shown);
		Assert.Null(GameObject.FindGameObjectWithTag("Carga"));
	}

	[Fact]
	public void SecondLoadIsRefusedWhileOneIsActive()
	{
		string[] shown = Play("""
			enter Truck Zona_Frete
			wait 5.1
			click bnt_Carga0
			click bnt_Carga1
			show Carga GameObject name
			show Truck ConfigurableJoint connectedBody
			""");
		// The click for load 1 leaves both the load and the joint on load 0, and only one object
		// carries the Carga tag.
		Assert.Equal(new[] { "Carreta_Graos(Clone)", "Carreta_Graos(Clone)" }, shown);
		Assert.Single(Engine.objects, obj => obj.tag == "Carga");
	}

	[Fact]
	public void CancelUnhooksTheLoadAndRemovesItASecondLater()
	{
		string[] shown = Play("""
			enter Truck Zona_Frete
			wait 5.1
			click bnt_Carga0
			click bnt_Cancelar
			show Zona_Frete frete_script Frete_NameState
			show Truck ConfigurableJoint connectedBody
			click bnt_Pausa
			wait 0.9
			show Carga GameObject name
			wait 0.2
			""");
		// The job and the joint are freed at once, but the load outlives 0.9 s of resumed time;
		// bnt_Pausa is needed because the job menu had stopped time.
		Assert.Equal(new[] { "DISPONIVEL", "Null_Carga", "Carreta_Graos(Clone)" }, shown);
		Assert.Equal("DISPONIVEL", PlayerPrefs.GetString("FRETE_STATE"));
		Assert.Null(GameObject.FindGameObjectWithTag("Carga"));
	}

	[Fact]
	public void ZonesIgnoreAColliderThatIsNotTheTruck()
	{
		string[] shown = Play("""
			enter Cone Zona_Frete
			enter Cone Empresa
			wait 12
			show Zona_Frete frete_script TempoEspera
			show Menu_Float GameObject active
			show Empresa frete_Empresa jobEntered
			show Posicao_FreteFinal GameObject active
			""");
		// No wait, menu or job follows even after 12 s, past the yard's ten.
		Assert.Equal(new[] { "0", "False", "False", "False" }, shown);
	}

	[Fact]
	public void YardSaysAnotherJobIsActiveAndLeavingHidesTheMessage()
	{
		string[] shown = Play(Pickup + """
			enter Truck Empresa
			wait 1
			show Mensagem_Empresa Text text
			exit Truck Empresa
			show Mensagem_Empresa GameObject active
			""");
		Assert.Equal(new[] { "Para solicitar um serviço voce deve estar sem nenhum outro ativo!", "False" }, shown);
	}

	[Fact]
	public void RewardsCountUpAndSnapToTheirEndValues()
	{
		// wait 9.9 ends just before the 10 s delivery wait, so 0.02 s sampling catches the
		// count-up.
		string[] shown = Play(Pickup + "enter Carga Zona_Entrega\nwait 9.9" + string.Concat(Enumerable.Repeat(
			"\nwait 0.02\nshow Zona_Entrega rewards_JOBSYSTEM valorDescontosMenuRewards\nshow Zona_Entrega rewards_JOBSYSTEM valorTotalMenuRewards", 10)));
		// Even indexes are discounts, and the zeros from before the menu opens are dropped; the
		// count rises 25 a step and holds at 100.
		Assert.Equal(new[] { "25", "50", "75", "100", "100" }, shown.Where((value, i) => i % 2 == 0 && value != "0").Take(5));
		// Totals rise 85 a step, overshoot to 255 and then snap to 200.
		Assert.Equal(new[] { "85", "170", "255", "200", "200" }, shown.Where((value, i) => i % 2 == 1 && value != "0").Take(5));
	}

	[Fact]
	public void LoadLeavingTheDeliveryZoneEarlyStartsTheWaitAgain()
	{
		string[] shown = Play(Pickup + """
			enter Carga Zona_Entrega
			wait 9
			exit Carga Zona_Entrega
			wait 0.02
			show Zona_Entrega rewards_JOBSYSTEM WaitFinalizeJob
			show Barra_Entrega GameObject active
			enter Carga Zona_Entrega
			wait 2
			show Menu_Recompensa GameObject active
			""");
		// Had the wait resumed from 9 s, 2 s more would have opened the menu.
		Assert.Equal(new[] { "0", "False", "False" }, shown);
	}

	[Fact]
	public void CrashAndDragClipsSplitAtSpeedTenAndDragsDoNotStack()
	{
		string[] shown = Play("""
			wait 0.02
			hit Truck Cone 10
			show Truck AudioSource oneShot
			wait 1.1
			drag Truck Cone 9.9
			drag Truck Cone 9.9
			show Truck AudioSource oneShot
			show Truck AudioSource oneShots
			wait 1.1
			drag Truck Cone 10
			show Truck AudioSource oneShot
			""");
		// Speed 10 counts as strong and 9.9 as light; a count of 2 is the crash plus one drag, so
		// the second drag played nothing.
		Assert.Equal(new[] { "Batida_Forte", "Arrasto_Leve", "2", "Arrasto_Forte" }, shown);
	}

	[Fact]
	public void OnlyTheSoundOfTheSurfaceUnderTheWheelsIsActive()
	{
		string[] shown = Play("""
			move Truck -40 0 0
			wait 0.02
			show Som_Terra GameObject active
			show Som_Asfalto GameObject active
			show Som_Madeira GameObject active
			move Truck 0 0 0
			wait 0.02
			show Som_Terra GameObject active
			show Som_Asfalto GameObject active
			show Som_Madeira GameObject active
			""");
		Assert.Equal(new[] { "False", "False", "True", "False", "True", "False" }, shown);
	}

	[Fact]
	public void CameraPitchStaysWithinEightyDegrees()
	{
		string[] shown = Play("""
			axis BTS Y -1
			wait 2
			show Camera WowCamera y
			axis BTS Y 1
			wait 4
			show Camera WowCamera y
			""");
		// Negative input raises y; 2 or 4 s of full input stops at ±80.
		Assert.Equal(new[] { "80", "-80" }, shown);
	}

	[Fact]
	public void AndroidZoomComesFromTheScrollBarWithinItsLimits()
	{
		string[] shown = Play("""
			value ScrollZoom 0.5
			wait 0.02
			show Camera WowCamera distance
			value ScrollZoom 0.01
			axis Mouse ScrollWheel 1
			wait 0.02
			show Camera WowCamera distance
			""", "android");
		// ScrollZoom 0.5 gives 10; 0.01 gives 0.6, which still holds with a full wheel input.
		Assert.Equal(new[] { "10", "0.6" }, shown);
	}

	[Fact]
	public void SomethingInFrontPushesTheCameraOut()
	{
		string[] shown = Play("""
			move Cone 0 3.7 -2
			wait 0.1
			show Camera WowCamera distance
			wait 0.02
			show Camera WowCamera distance
			""");
		// The cone lies between the truck and the camera's start at z = -5; distance then grows
		// 0.1 per 0.02 s step.
		Assert.InRange(float.Parse(shown[0]), 5.3f, 5.5f);
		Assert.Equal(float.Parse(shown[0]) + 0.1f, float.Parse(shown[1]), 0.001);
	}

	[Fact]
	public void IndicatorSliderTurnsOnlyTheRightOneAtZeroAndNoneAtOne()
	{
		string[] shown = Play("""
			wait 0.02
			value Slider_SETA 0
			wait 0.04
			show Seta_Esquerda GameObject active
			show Seta_Direita GameObject active
			value Slider_SETA 1
			wait 0.04
			show Seta_Esquerda GameObject active
			show Seta_Direita GameObject active
			""");
		// Value 2, in JobTests, lights both arrows.
		Assert.Equal(new[] { "False", "True", "False", "False" }, shown);
	}

	[Fact]
	public void UntaggedHitLeavesTheConeWhereItIs()
	{
		string[] shown = Play("""
			wait 0.02
			move Cone 9 0 9
			hit Cone Null_Carga 5
			wait 16
			show Cone Transform position
			""");
		// The cone stays past the 15 s return time.
		Assert.Equal(new[] { "(9.00, 0.00, 9.00)" }, shown);
	}

	[Fact]
	public void OnScreenWheelTurnsTheModelInTesteAndInCenarioOnAndroidOnly()
	{
		const string turn = "value CameraExterna 90\nwait 1\nshow Volante Transform eulerAngles";
		// With teste or android, 1 s at 90 tilts the wheel's x a little below 360; with no
		// argument it stays at zero.
		Assert.InRange(Vector(Play(turn, "teste")[0])[0], 355, 359.9f);
		Assert.InRange(Vector(Play(turn, "android")[0])[0], 355, 359.9f);
		Assert.Equal("(0.00, 0.00, 0.00)", Play(turn)[0]);
	}
}
