using UnityEngine;

// The host's part: the scene that Unity would load for the game, built in one place for the start and the tests,
// and the frames of play.
public static class GameScene {
	
	public const float frameLength = 0.02f;
	
	public static GameManager Load()
	{
		Host.Load(Build);
		return Object.FindObjectOfType(typeof(GameManager)) as GameManager;
	}
	
	static void Build()
	{
		var cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>().backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		
		var sound = new GameObject("SoundManager");
		sound.AddComponent<AudioSource>();
		string[] sounds = { "boomer", "lightlaunch", "explosion1", "plink", "psynalog", "buzzbuzz" };
		sound.AddComponent<SoundManager>().clips = System.Array.ConvertAll(sounds, s => new AudioClip(s));
		
		var hud = new GameObject("HUD");
		hud.AddComponent<HUD>();
		Child(hud, "GameOver").SetActive(false);
		
		var game = new GameObject("GameManager");
		var gm = game.AddComponent<GameManager>();
		gm.toolbar = new GameObject("Toolbar").AddComponent<Toolbar>();
		//the prefabs: kept inactive, so that they never run themselves
		var prefabs = Child(game, "Prefabs");
		prefabs.SetActive(false);
		
		gm.gridSquare = Child(prefabs, "GridSq", "GridSq", new Vector3(1, 1, 0));
		gm.gridSquare.AddComponent<GridSq>();
		gm.gridSquare.AddComponent<Renderer>();
		
		gm.enemy = Child(prefabs, "Enemy", "Enemy", new Vector3(0.8f, 0.8f, 0));
		var enemy = gm.enemy.AddComponent<Enemy>();
		enemy.dieParticles = Child(gm.enemy, "dieParticles");
		enemy.dieParticles.SetActive(false);
		enemy.enemyBullet = Child(gm.enemy, "EnemyBullet", "Untagged", new Vector3(0.2f, 0.2f, 0));
		enemy.enemyBullet.AddComponent<Bullet>();
		enemy.enemyBullet.AddComponent<EnemyBullet>();
		enemy.enemyBullet.SetActive(false);
		
		//deeper than a square, so that its front stands nearer the camera and a click meets the tower
		gm.tower = Child(prefabs, "Tower", "Tower", new Vector3(0.8f, 0.8f, 1));
		var tower = gm.tower.AddComponent<Tower>();
		gm.tower.AddComponent<Renderer>();
		tower.boomerColor = new Color(1f, 0.6f, 0f, 1f);
		tower.shooterColor = new Color(0.2f, 0.8f, 1f, 1f);
		tower.dieParticles = Child(gm.tower, "dieParticles");
		tower.dieParticles.SetActive(false);
		var boom = Child(gm.tower, "BoomerBoom", "PlayerBullet", new Vector3(1, 1, 0));
		boom.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
		boom.AddComponent<Bullet>();
		var bullet = Child(gm.tower, "ShooterBullet", "PlayerBullet", new Vector3(0.2f, 0.2f, 0));
		bullet.AddComponent<Bullet>().dieOnHit = true;
		bullet.AddComponent<ShooterBullet>();
		Child(gm.tower, "ShooterRange");
	}
	
	static GameObject Child(GameObject parent, string name)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}
	
	static GameObject Child(GameObject parent, string name, string tag, Vector3 colliderSize)
	{
		var child = Child(parent, name);
		child.tag = tag;
		child.AddComponent<Collider>().size = colliderSize;
		return child;
	}
	
	//plays on for that long, or until the game quits
	public static void Play(float seconds)
	{
		for(int i = 0; i < System.Math.Round(seconds / frameLength) && Application.isPlaying; i++)
		{
			Host.Frame(frameLength);
		}
	}
	
	//a mouse button down on grid square x,y for one frame: 0 places the selected tower, 1 sells
	public static void Click(GameManager gm, int button, int x, int y)
	{
		Host.Click(button, Camera.main.WorldToScreenPoint(gm.GridToWorld(x, y)));
		Host.Frame(frameLength);
	}
}
