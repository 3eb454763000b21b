// The start: builds the scene that the scripts look up or are handed, then plays the engine's and
// the player's part, one typed command a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

public static class Program
{
	public static void Main(string[] args)
	{
		// The flags are matched as whole arguments anywhere in the list, so "android teste" sets
		// both.
		MontarCena(args.Contains("android"), args.Contains("teste"));
		// Time passes only through wait commands, so no behaviour runs, not even Awake, until the
		// first wait.
		string linha;
		while ((linha = Console.ReadLine()) != null) Executar(linha);
	}

	/// <summary>
	/// Engine.Reset comes first, so a second call builds a fresh scene rather than adding to the
	/// old one. Objects register in creation order, which is the order Achar searches and the order
	/// behaviours run in each frame.
	/// </summary>
	public static void MontarCena(bool android, bool teste)
	{
		Engine.Reset();
		// Only the level name that scripts can read changes with the test flag; the scene is built
		// the same either way.
		Application.loadedLevelName = teste ? "teste" : "Cenario";

		// Three floors 40 wide sit side by side, centred at x 0, 40 and -40. Each box is 1 high at
		// y -0.5, so its top is at y 0.
		Chao("Chao_Asfalto", "Concrete", 0);
		Chao("Chao_Terra", "Ground", 40);
		Chao("Chao_Madeira", "Wood", -40);
		// This truck stays in the scene; the two built for the shop below are taken out as
		// prefabs.
		Caminhao("Caminhao", "ARTICULADO", android);

		Objeto("Camera", null, 0, 10, -10).AddComponent<WowCamera>().zoomRate = 40;
		Botao("bnt_LockCamera", null);
		Objeto("ScrollZoom").AddComponent<Scrollbar>().value = 0.25f;
		Objeto("CameraExterna").AddComponent<SteeringWheel>();

		// Method groups such as luzes.HeadLights bind to this instance, so each button calls the
		// component built here.
		var luzes = Objeto("Luzes").AddComponent<bnt_lighsTruck>();
		Objeto("Slider_SETA").AddComponent<Slider>().value = 1;
		Botao("bnt_Farol", null, luzes.HeadLights);
		Botao("bnt_Pisca", null, luzes.piscaLights);

		// Botao gets no action here because the component whose method the horn listener calls is
		// only added after the button exists.
		Button buzina = Botao("bnt_Buzina", null);
		buzina.gameObject.AddComponent<AudioSource>();
		buzina.gameObject.AddComponent<horn_Truck>().HornList = new[] { Som("Buzina_Grave"), Som("Buzina_Aguda") };
		buzina.onClick.AddListener(buzina.gameObject.AddComponent<bnt_Horn>().HornSound);

		Objeto("dinheiro_Behaviour").AddComponent<Text>();
		var dinheiro = Objeto("Dinheiro").AddComponent<_dinheiroBehavour>();
		dinheiro.dinheiro = 1000;

		var pausa = Objeto("Pausa").AddComponent<Pause_Jogo>();
		pausa.Menu_Float = Objeto("Menu_Float").transform;
		Botao("bnt_Pausa", null, pausa.MenuPause);

		// The freight zone sits at (20, 0, 20). Its cargo arrays hold objects that Carga has taken
		// out of the scene, so none of them runs until copied.
		var frete = Objeto("Zona_Frete", null, 20, 0, 20).AddComponent<frete_script>();
		frete.Frete_NameState = "DISPONIVEL";
		frete.Frete_CargasArticuladas = new[] { Carga("Carreta_Graos"), Carga("Carreta_Toras") };
		frete.Frete_CargasNaoArticuladas = new[] { Carga("Caixas"), Carga("Tambores") };
		frete.Local_FreteStart = Objeto("Local_FreteStart", null, 20, 0, 10).transform;
		// No field set here refers to these objects, so only a lookup by name reaches them, and
		// renaming one breaks that lookup.
		Objeto("Local_CaminhaoFreteStart", null, 20, 0, 20);
		Objeto("LOCAL_FRETE", null, 20, 0, 20);
		Objeto("bnt_Frete");
		Objeto("Null_Carga").AddComponent<Rigidbody>();
		frete.barraFrete = Barra("Barra_Frete");
		frete.PauseObj = pausa;
		// These buttons are children of Menu_Float, so while Menu_Float or an ancestor is inactive
		// they count as hidden and click prints "escondido". The lambdas pass cargo index 0 or 1.
		Botao("bnt_Carga0", pausa.Menu_Float, () => frete.VerificarFrete(0));
		Botao("bnt_Carga1", pausa.Menu_Float, () => frete.VerificarFrete(1));
		Botao("bnt_Cancelar", pausa.Menu_Float, frete.VerificarFreteCancelar);

		var empresa = Objeto("Empresa", null, 0, 0, 40).AddComponent<frete_Empresa>();
		empresa.messageGetJob = Objeto("Mensagem_Empresa").AddComponent<Text>();
		empresa.FreteIcon = Objeto("FreteIcon", null, 0, 10, 0).transform;
		empresa.positionFreteIcon = Objeto("Posicao_FreteIcon", null, 20, 10, 20).transform;
		empresa.positionFreteFinal = Objeto("Posicao_FreteFinal", null, 20, 0, 20).transform;
		empresa.fs = frete;

		// The reward texts and the Dirigir button are children of Menu_Recompensa, so they are
		// hidden along with it.
		var entrega = Objeto("Zona_Entrega", null, -20, 0, 40).AddComponent<rewards_JOBSYSTEM>();
		entrega.menuRewards = Objeto("Menu_Recompensa").transform;
		entrega.txtFreteMenuRewards = Objeto("txt_Frete", entrega.menuRewards).AddComponent<Text>();
		entrega.txtDanosMenuRewards = Objeto("txt_Danos", entrega.menuRewards).AddComponent<Text>();
		entrega.txtMultasMenuRewards = Objeto("txt_Multas", entrega.menuRewards).AddComponent<Text>();
		entrega.txtDescontosMenuRewards = Objeto("txt_Descontos", entrega.menuRewards).AddComponent<Text>();
		entrega.txtTotalMenuRewards = Objeto("txt_Total", entrega.menuRewards).AddComponent<Text>();
		entrega.barraFizalizeJob = Barra("Barra_Entrega");
		entrega.DinheiroJogo = dinheiro;
		Button dirigir = Botao("bnt_Dirigir", entrega.menuRewards);
		entrega.bntDrivePressed = dirigir.gameObject.AddComponent<bntDirigiPressed>();
		dirigir.onClick.AddListener(() => entrega.bntDrivePressed.pressedButton(true));
		entrega.fs = frete;
		entrega.fe = empresa;
		entrega.valorFreteMenuRewards = 300;
		entrega.valorDanosMenuRewards = 60;
		entrega.valorMultasMenuRewards = 40;

		// Both shop trucks are built with their children and then removed from the scene by
		// Engine.Prefab, so their behaviours never run; only copies of them can.
		var loja = Objeto("Loja", null, -20, 0, 0).AddComponent<MenuSelecionarCaminhao>();
		loja.Caminhoes = new[] { Engine.Prefab(Caminhao("Caminhao_Articulado", "ARTICULADO", android)), Engine.Prefab(Caminhao("Caminhao_Bau", "NAO ARTICULADO", android)) };
		loja.caminhaoLocal = Objeto("Local_Caminhao", null, -20, 0, 5).transform;
		loja.Menu_Loja = Objeto("Menu_Loja").transform;
		// The shop menu starts inactive, so clicking its two buttons prints "escondido" until
		// something activates Menu_Loja.
		loja.Menu_Loja.gameObject.SetActive(false);
		Botao("bnt_Caminhao0", loja.Menu_Loja, () => loja.TrocarCaminhao(0));
		Botao("bnt_Caminhao1", loja.Menu_Loja, () => loja.TrocarCaminhao(1));

		Objeto("Graficos").AddComponent<bnt_Grafics>();

		// The cone gets the default 1x1x1 box with its centre 0.5 up, so it rests on the asphalt
		// floor's top at y 0.
		GameObject cone = Objeto("Cone", null, 5, 0.5f, 10);
		cone.AddComponent<Collider>();
		cone.AddComponent<Rigidbody>();
		cone.AddComponent<objs_resetPosition>();
	}

	/// <summary>
	/// Builds a truck at the origin whose children take offsets relative to it, so moving the truck
	/// carries its lights, wheels and focus point along. PC and ANDROID are always opposite.
	/// </summary>
	static GameObject Caminhao(string nome, string modo, bool android)
	{
		GameObject caminhao = Objeto(nome);
		caminhao.tag = "Truck";
		caminhao.AddComponent<Rigidbody>();
		caminhao.AddComponent<ConfigurableJoint>();
		// The truck's box is 2.5 wide, 3 high and 8 long, the size Physics.Raycast tests against.
		caminhao.AddComponent<Collider>().size = new Vector3(2.5f, 3, 8);
		caminhao.AddComponent<identificacao_Caminhao>().ModoCaminhao = modo;
		var controle = caminhao.AddComponent<CarController>();
		controle.PC = !android;
		controle.ANDROID = android;
		var luzes = caminhao.AddComponent<lights_Truck>();
		luzes.headLights = Objeto("Farol", caminhao.transform, 0, 1, 4);
		luzes.indicatorLeft = Objeto("Seta_Esquerda", caminhao.transform, -1, 1, 4);
		luzes.indicatorRight = Objeto("Seta_Direita", caminhao.transform, 1, 1, 4);
		caminhao.AddComponent<AudioSource>();
		var batida = caminhao.AddComponent<CrashSound>();
		batida.crashSoft = Som("Batida_Leve");
		batida.crashHard = Som("Batida_Forte");
		batida.crashSoftDraging = Som("Arrasto_Leve");
		batida.crashHardDraging = Som("Arrasto_Forte");
		batida.WheelsTruck = Objeto("Rodas", caminhao.transform, 0, 0.5f, 0);
		batida.GroundSound = Objeto("Som_Terra", caminhao.transform);
		batida.AsphaltSound = Objeto("Som_Asfalto", caminhao.transform);
		batida.WoodSound = Objeto("Som_Madeira", caminhao.transform);
		Objeto("CameraFocusPoint", caminhao.transform, 0, 2, 0);
		Objeto("Local_ChassiFrete", caminhao.transform, 0, 1.5f, -2);
		Objeto("Volante", caminhao.transform, 0, 2, 3).AddComponent<SteerWheel>().AndroidMode = android;
		return caminhao;
	}

	/// <summary>
	/// The cargo is built in the scene and then removed by Engine.Prefab, so it runs nothing until
	/// Instantiate copies it back in. Its box is 10 long, against the truck's 8.
	/// </summary>
	static GameObject Carga(string nome)
	{
		GameObject carga = Objeto(nome);
		carga.tag = "Carga";
		carga.AddComponent<Rigidbody>();
		carga.AddComponent<Collider>().size = new Vector3(2.5f, 3, 10);
		return Engine.Prefab(carga);
	}

	static void Chao(string nome, string tag, float x)
	{
		GameObject chao = Objeto(nome, null, x, -0.5f, 0);
		chao.tag = tag;
		chao.AddComponent<Collider>().size = new Vector3(40, 1, 40);
	}

	// A bar: its frame, and the fill that grows, with a RectTransform.
	static Image[] Barra(string nome)
	{
		Image moldura = Objeto(nome).AddComponent<Image>();
		GameObject preenchimento = Objeto(nome + "_Preenchimento", moldura.transform);
		preenchimento.AddComponent<RectTransform>();
		// Index 0 is the frame and index 1 the fill; the fill is a child of the frame, so it is
		// hidden along with it.
		return new[] { moldura, preenchimento.AddComponent<Image>() };
	}

	/// <summary>
	/// A parent given here makes the button count as hidden whenever that parent is inactive.
	/// </summary>
	static Button Botao(string nome, Transform pai, UnityAction acao = null)
	{
		GameObject botao = Objeto(nome, pai);
		botao.AddComponent<Image>();
		Button button = botao.AddComponent<Button>();
		button.onClick.AddListener(acao);
		return button;
	}

	// A blank clip of one second.
	static AudioClip Som(string nome) { return new AudioClip { name = nome, length = 1 }; }

	/// <summary>
	/// The parent is set before the local position, so x, y and z are relative to the parent:
	/// Objeto("Farol", truck, 0, 1, 4) on an unrotated truck at (20, 0, 20) lands at (20, 1, 24).
	/// The parent setter first keeps the world place, which the localPosition line then replaces.
	/// </summary>
	static GameObject Objeto(string nome, Transform pai = null, float x = 0, float y = 0, float z = 0)
	{
		var obj = new GameObject(nome);
		obj.transform.parent = pai;
		obj.transform.localPosition = new Vector3(x, y, z);
		return obj;
	}

	/// <summary>
	/// A line is split into words on spaces, the first being the command; blank lines and lines
	/// starting with # are skipped. Every failure, such as a missing word
	/// (IndexOutOfRangeException), an unknown name or a bad number, is caught and printed as type
	/// and message, so the run goes on with the next line.
	/// </summary>
	public static void Executar(string linha)
	{
		string[] p = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0 || p[0].StartsWith("#")) return;
		try
		{
			switch (p[0])
			{
				case "wait":
					// Seconds become fixed 0.02-second frames, rounded: wait 1 runs 50 frames and
					// wait 0.5 runs 25. Engine.Frame scales each step by Time.timeScale, so at 0
					// the frames still run but game time stands still.
					for (int frame = (int)Math.Round(Numero(p[1]) / 0.02f); frame > 0; frame--) Engine.Frame(0.02f);
					break;
				case "key":
					// The key counts as pressed during the next frame only, since Engine.Frame
					// clears it. The word must be a KeyCode member name, matched case-sensitively.
					Input.keyDown = Enum.Parse<KeyCode>(p[1]);
					break;
				case "axis":
					// The axis name is every word between the command and the last word, which is
					// the value: axis Mouse ScrollWheel 0.5 sets "Mouse ScrollWheel" to 0.5.
					// Unlike a key, an axis keeps its value across frames until it is set again.
					Input.axes[string.Join(" ", p, 1, p.Length - 2)] = Numero(p[p.Length - 1]);
					break;
				case "click":
					GameObject botao = Achar(p[1]);
					// Listeners run at once, between frames; a button that is inactive itself or
					// under an inactive object is reported instead of clicked.
					if (botao.activeInHierarchy) botao.GetComponent<Button>().onClick.Invoke();
					else Console.WriteLine("escondido: " + p[1]);
					break;
				case "value":
					GameObject controle = Achar(p[1]);
					// Slider is tried first, then Scrollbar. Any other object is taken as a
					// SteeringWheel, and an object without one throws NullReferenceException,
					// which the catch below prints.
					if (controle.GetComponent<Slider>()) controle.GetComponent<Slider>().value = Numero(p[2]);
					else if (controle.GetComponent<Scrollbar>()) controle.GetComponent<Scrollbar>().value = Numero(p[2]);
					else controle.GetComponent<SteeringWheel>().angle = Numero(p[2]);
					break;
				case "gui":
					// Everything after gui is one label; GUILayout.Button with that text returns
					// true during the next frame's OnGUI, after which Engine.Frame clears it.
					GUILayout.clicked = string.Join(" ", p, 1, p.Length - 1);
					break;
				case "move":
					Transform lugar = Achar(p[1]).transform;
					// This sets the world position, and a sixth word adds a turn about the
					// vertical axis in degrees: move Caminhao 20 0 20 90.
					lugar.position = new Vector3(Numero(p[2]), Numero(p[3]), Numero(p[4]));
					if (p.Length > 5) lugar.rotation = Quaternion.Euler(0, Numero(p[5]), 0);
					break;
				case "enter":
				case "exit":
					GameObject entra = Achar(p[1]), zona = Achar(p[2]);
					string gatilho = p[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
					// The zone hears first, with the entrant's collider, then the entrant, with
					// the zone's. A side without a Collider passes null, and Engine.Call drops the
					// message for an inactive object.
					Engine.Send(zona, gatilho, entra.GetComponent<Collider>());
					Engine.Send(entra, gatilho, zona.GetComponent<Collider>());
					break;
				case "hit":
				case "drag":
					GameObject bate = Achar(p[1]), outro = Achar(p[2]);
					string contato = p[0] == "hit" ? "OnCollisionEnter" : "OnCollisionStay";
					// Both sides get the same relative velocity along z, each with the other's
					// transform. Each command sends a single message: OnCollisionEnter for hit,
					// OnCollisionStay for drag.
					var velocidade = new Vector3(0, 0, Numero(p[3]));
					Engine.Send(bate, contato, new Collision { relativeVelocity = velocidade, transform = outro.transform });
					Engine.Send(outro, contato, new Collision { relativeVelocity = velocidade, transform = bate.transform });
					break;
				case "show":
					GameObject obj = Achar(p[1]);
					// The type is found by its short name among the types in the assembly that
					// holds Engine, and the first match wins. The target is the object itself for
					// GameObject, its first component of that type for a component, and null
					// otherwise, so static members can be read too: show Camera Time time. A field
					// is tried first, then a property, then a parameterless method.
					Type tipo = typeof(Engine).Assembly.GetTypes().FirstOrDefault(t => t.Name == p[2]) ?? throw new ArgumentException("componente desconhecido: " + p[2]);
					object alvo = tipo == typeof(GameObject) ? obj : typeof(Component).IsAssignableFrom(tipo) ? obj.GetComponent(tipo) : null;
					object valor = tipo.GetField(p[3])?.GetValue(alvo) ?? tipo.GetProperty(p[3])?.GetValue(alvo) ?? tipo.GetMethod(p[3], Type.EmptyTypes)?.Invoke(alvo, null);
					Console.WriteLine(p[1] + " " + p[2] + "." + p[3] + " = " + valor);
					break;
				default:
					Console.WriteLine("comando desconhecido: " + linha);
					break;
			}
		}
		catch (Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message); }
	}

	// By name, inactive objects too, else by tag.
	static GameObject Achar(string nome)
	{
		// Name lookup covers every object still in the scene, active or not, earliest created
		// first; the tag fallback finds only active ones. Prefabs and destroyed objects are out of
		// Engine.objects, so neither lookup finds them.
		return Engine.objects.Find(g => g.name == nome) ?? GameObject.FindGameObjectWithTag(nome) ?? throw new ArgumentException("nome desconhecido: " + nome);
	}

	/// <summary>
	/// A dot is always the decimal mark, whatever the machine's culture; bad text throws
	/// FormatException, which Executar prints.
	/// </summary>
	static float Numero(string texto) { return float.Parse(texto, CultureInfo.InvariantCulture); }
}
