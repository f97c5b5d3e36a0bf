using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EnemyFSM;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// the engine's scene is shared state: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the game's scene afresh, as the start does, and plays frames through the engine stand-in.
public class GameTests {
	
	readonly GameManager gm;
	/// <summary>
	/// collects all console output, Debug.LogError's "error: " lines included, for Count to search.
	/// </summary>
	readonly StringWriter said = new StringWriter();
	
	public GameTests()
	{
		// redirected before Load, so that anything printed while the scene wakes is captured too.
		Console.SetOut(said);
		// set before the scene loads, so each test draws the same random sequence from its start.
		UnityEngine.Random.seed = 3;
		gm = GameScene.Load();
	}
	
	static Enemy[] Enemies()
	{
		return GameObject.FindGameObjectsWithTag("Enemy").Select(go => go.GetComponent<Enemy>()).ToArray();
	}
	
	static GameObject[] Towers()
	{
		return GameObject.FindGameObjectsWithTag("Tower");
	}
	
	int Count(string words)
	{
		// counts lines, not matches, so a line holding the words twice counts once.
		return said.ToString().Split('\n').Count(line => line.Contains(words));
	}
	
	//plays frame by frame until it holds, for at most that long
	static void PlayUntil(Func<bool> holds, float seconds)
	{
		// holds is checked before every frame, so nothing plays if it already holds; 1 s allows
		// about 50 frames of 0.02 s before the final assert fails the test.
		for(float t = 0; t < seconds && !holds(); t += GameScene.frameLength)
		{
			Host.Frame(GameScene.frameLength);
		}
		Assert.True(holds());
	}
	
	//the first enemy, just spawned in the right-hand column, with a tower of that type placed beside it
	Enemy EnemyBesideTower(Tower.Type type)
	{
		// 52 frames, just past the first spawn at 1 s.
		GameScene.Play(1.04f);
		Enemy enemy = Enemies().Single();
		gm.toolbar.selectedTowerType = type;
		// the square left of the enemy; Click also plays one frame, so the tower is placed before
		// this returns.
		GameScene.Click(gm, 0, enemy.pos.x - 1, enemy.pos.y);
		return enemy;
	}
	
	[Fact]
	public void TheSceneStartsWithTheGridMoneyLivesAndCamera()
	{
		for(int x = 0; x < 10; x++)
		{
			for(int y = 0; y < 10; y++)
			{
				GridSq sq = GameObject.Find("GridSq_" + x + "-" + y).GetComponent<GridSq>();
				Assert.Same(gm.gridsquares[x, y], sq);
				Assert.Equal(new[] { x, y }, new[] { sq.x, sq.y });
			}
		}
		Assert.NotNull(GameObject.Find("1Endzone"));
		Assert.NotNull(GameObject.Find("1Spawnzone"));
		Assert.Equal(45, gm.money);
		Assert.Equal(10, gm.lives);
		// the middle of squares 0 to 9 on both axes, 10 units back along z.
		Assert.Equal(new Vector3(4.5f, 4.5f, -10), Camera.main.transform.position);
	}
	
	[Fact]
	public void EnemiesSpawnInTheRightColumnFromOneSecondAndFasterEveryTwentySeconds()
	{
		var seen = new HashSet<Enemy>();
		//the enemies that appear within that many seconds, watched every frame
		Func<float, int> spawnedWithin = seconds => {
			int count = 0;
			for(int i = 0; i < Math.Round(seconds / GameScene.frameLength); i++)
			{
				Host.Frame(GameScene.frameLength);
				count += Enemies().Count(e => seen.Add(e));
			}
			return count;
		};
		Assert.Equal(0, spawnedWithin(1));
		Assert.Equal(1, spawnedWithin(0.04f));
		Assert.Equal(9, seen.Single().pos.x);
		// with a 3 s interval, spawns at 4, 7, 10, 13, 16 and 19 s fall before the clock reaches
		// 19.94 s.
		Assert.Equal(6, spawnedWithin(18.9f));
		//at 20 s the interval goes from 3 s to 2.8 s, starting at once
		Assert.Equal(1, spawnedWithin(0.1f));
		// at 22.64 s the 2.8 s interval has not run out since the spawn at 20 s; the next comes at
		// 22.8 s.
		Assert.Equal(0, spawnedWithin(2.6f));
		Assert.Equal(1, spawnedWithin(0.3f));
	}
	
	[Fact]
	public void ALeftClickPlacesTheSelectedTowerOnAFreeSquareWithTheMoney()
	{
		GameScene.Click(gm, 0, 3, 4);
		gm.toolbar.selectedTowerType = Tower.Type.Shooter;
		GameScene.Click(gm, 0, 5, 6);
		// the first click used the preselected Boomer at 7, then the Shooter cost 12.
		Assert.Equal(45 - 7 - 12, gm.money);
		Tower shooter = gm.gridsquares[5, 6].occupant.GetComponent<Tower>();
		Assert.Equal(new[] { 5, 6 }, new[] { shooter.pos.x, shooter.pos.y });
		Assert.Equal(Tower.Type.Shooter, shooter.towerType);
		Assert.Equal(Tower.Type.Boomer, gm.gridsquares[3, 4].occupant.GetComponent<Tower>().towerType);
	}
	
	[Fact]
	public void AClickInColumnZeroOnAnOccupiedSquareOrWithoutTheMoneyBuzzes()
	{
		// the first of three buzzes; the second is a square under an enemy, the third a lack of
		// money.
		GameScene.Click(gm, 0, 0, 5);
		//a square that an enemy has moved onto
		PlayUntil(() => Enemies().Any(e => e.fsm != null && e.fsm.CurrentState.ID == StateID.Moving), 10);
		Enemy mover = Enemies().First(e => e.fsm != null && e.fsm.CurrentState.ID == StateID.Moving);
		GameScene.Click(gm, 0, mover.pos.x, mover.pos.y);
		// one below a Boomer's price of 7.
		gm.money = 6;
		GameScene.Click(gm, 0, 3, 3);
		Assert.Equal(3, Count("buzzbuzz"));
		Assert.Empty(Towers());
		Assert.Equal(6, gm.money);
	}
	
	[Fact]
	public void ARightClickSellsTheTower()
	{
		GameScene.Click(gm, 0, 3, 4);
		GameScene.Click(gm, 1, 3, 4);
		// selling gives back 2 of the 7 paid.
		Assert.Equal(45 - 7 + 2, gm.money);
		Assert.True(gm.gridsquares[3, 4].occupant == null);
		Assert.Empty(Towers());
	}
	
	[Fact]
	public void EscapeEndsPlay()
	{
		Host.Press(KeyCode.Escape);
		Host.Frame(GameScene.frameLength);
		Assert.False(Application.isPlaying);
	}
	
	[Fact]
	public void AnEnemyThatReachesColumnZeroCostsALife()
	{
		GameScene.Play(1.04f);
		Enemy first = Enemies().Single();
		Assert.Equal(9, first.pos.x);
		PlayUntil(() => Enemies().Any(e => e.fsm != null && e.pos.x == 0), 60);
		Enemy captured = Enemies().First(e => e.fsm != null && e.pos.x == 0);
		Assert.Equal(10, gm.lives);
		// the life is lost when the captured enemy is destroyed, within a second of reaching
		// column 0.
		PlayUntil(() => captured == null, 1);
		Assert.Equal(9, gm.lives);
		Assert.Equal(new Color(1, 0, 0, 0), Camera.main.backgroundColor);
		Assert.Equal(1, Count("psynalog"));
	}
	
	[Fact]
	public void ABoomersBlastDamagesAnEnemyBesideItAndEnoughBlastsKillIt()
	{
		Enemy enemy = EnemyBesideTower(Tower.Type.Boomer);
		PlayUntil(() => enemy.health < 100, 1);
		// one blast takes 35 of 100; killing the enemy adds 1 to the money.
		Assert.Equal(65, enemy.health);
		PlayUntil(() => enemy == null, 20);
		Assert.Equal(45 - 7 + 1, gm.money);
		Assert.Equal(1, gm.kills);
	}
	
	[Fact]
	public void AShootersBulletHitsAnEnemyInRangeAndIsGoneAndSoIsOneWhoseTargetIsGone()
	{
		Enemy enemy = EnemyBesideTower(Tower.Type.Shooter);
		PlayUntil(() => enemy.health < 100, 1);
		Assert.Equal(50, enemy.health);
		// the Shooter's bullet has dieOnHit set, so one frame after the hit it is gone.
		Host.Frame(GameScene.frameLength);
		Assert.Null(Object.FindObjectOfType(typeof(ShooterBullet)));
		//the next shot: its target dies before it lands
		PlayUntil(() => Object.FindObjectOfType(typeof(ShooterBullet)) != null, 2);
		// the target dies while this shot flies, and the bullet goes with it within 3 frames.
		enemy.health -= 50;
		GameScene.Play(0.06f);
		Assert.True(enemy == null);
		Assert.Null(Object.FindObjectOfType(typeof(ShooterBullet)));
	}
	
	[Fact]
	public void AnEnemyBesideATowerShootsItAndABulletThatHitsNothingIsGoneAfterTwoSeconds()
	{
		Enemy enemy = EnemyBesideTower(Tower.Type.Boomer);
		Tower tower = Towers().Single().GetComponent<Tower>();
		// forced, so that the enemy shoots without waiting for its own choice.
		enemy.fsm.PerformTransition(Transition.Shoot);
		PlayUntil(() => tower.health < 100, 1);
		Assert.Equal(65, tower.health);
		Assert.Equal(1, Count("plink"));
		//the next shot: its tower is sold while the bullet flies
		PlayUntil(() => enemy.fsm.CurrentState.ID == StateID.Waiting, 3);
		enemy.fsm.PerformTransition(Transition.Shoot);
		PlayUntil(() => Object.FindObjectOfType(typeof(EnemyBullet)) != null, 1);
		GameScene.Click(gm, 1, tower.pos.x, tower.pos.y);
		// the bullet was made before the sale; at about 1.9 s it lives, by about 2.04 s it is
		// gone.
		GameScene.Play(1.9f);
		Assert.NotNull(Object.FindObjectOfType(typeof(EnemyBullet)));
		GameScene.Play(0.14f);
		Assert.Null(Object.FindObjectOfType(typeof(EnemyBullet)));
		Assert.Equal(2, Count("plink"));
	}
	
	[Fact]
	public void ATowerAtNoHealthIsGoneAndLeavesItsScent()
	{
		GameScene.Click(gm, 0, 3, 4);
		Towers().Single().GetComponent<Tower>().health -= 100;
		// read right after the health drops, before the frame that removes the tower.
		Assert.Equal(1, gm.gridsquares[3, 4].ph);
		Host.Frame(GameScene.frameLength);
		Assert.Empty(Towers());
		Assert.Equal(1, Count("explosion1"));
	}
	
	[Fact]
	public void AtNoLivesTheGameIsOverOnce()
	{
		GameScene.Click(gm, 0, 3, 4);
		GameScene.Click(gm, 0, 5, 6);
		gm.lives -= 10;
		// lives pass 0 to -1, and the game-over messages still appear just once.
		gm.lives--;
		Host.Frame(GameScene.frameLength);
		Assert.True(gm.gameover);
		Assert.Empty(Towers());
		Assert.True(GameObject.Find("HUD").transform.Find("GameOver").gameObject.activeSelf);
		Assert.Equal(1, Count("You are dead."));
	}
	
	[Fact]
	public void GetWavesReturnsTheTableAndAnEventSendsItsMethodToItsTarget()
	{
		List<Wave> waves = WaveConfig.getWaves();
		Assert.Equal(Enumerable.Range(0, 20), waves.Select(w => w.id));
		foreach(Wave w in waves)
		{
			Assert.Equal(w.events.Select(e => e.time).OrderBy(t => t), w.events.Select(e => e.time));
		}
		new WaveEvent("SpawnEnemy", 0).execute();
		new WaveEvent("SpawnEnemy", "now", 0).execute();
		Assert.Equal(2, Enemies().Length);
		// the test expects one printed line saying spawnDoor has no receiver.
		waves[0].events[0].execute();
		Assert.Equal(1, Count("spawnDoor has no receiver"));
	}
	
	[Fact]
	public void ATransitionThatTheStateLacksKeepsItAndReEnteringAStateResetsIt()
	{
		GameScene.Play(1.04f);
		Enemy enemy = Enemies().Single();
		enemy.fsm.PerformTransition(Transition.Wait);
		Assert.Equal(StateID.Waiting, enemy.fsm.CurrentState.ID);
		// a new enemy is already Waiting, and the missing transition only logs this and keeps the
		// state.
		Assert.Equal(1, Count("has no transition Wait"));
		GameScene.Play(0.4f);
		enemy.fsm.PerformTransition(Transition.Move);
		// re-entering Waiting restarts it, so 0.8 s in total does not end the wait.
		enemy.fsm.PerformTransition(Transition.Wait);
		GameScene.Play(0.4f);
		Assert.Equal(StateID.Waiting, enemy.fsm.CurrentState.ID);
	}
	
	[Fact]
	public void ASquaresScentFadesAndStaysWithinZeroAndOne()
	{
		GridSq sq = gm.gridsquares[4, 4];
		sq.ph = 2;
		Assert.Equal(1, sq.ph);
		GameScene.Play(2);
		// a fade rate of 0.025 per second: 1 − 2 × 0.025 = 0.95, checked to 3 decimals.
		Assert.Equal(1 - 2 * 0.025f, sq.ph, 3);
		// the clamp holds it at 0, and fading keeps it there.
		sq.ph -= 5;
		GameScene.Play(1);
		Assert.Equal(0, sq.ph);
	}
}
