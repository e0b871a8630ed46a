/*
 * Builds a vertical stack of pooled block objects for the current task, themes them with sprites
 * chosen by tower type, adds one falling block when the task is checked, and explodes every block
 * on reset. Start collects components from the "Handler" object, reads the task list, loads the
 * theme with towerLoader and then calls buildTower. The tower list holds the base at index 0 and
 * one entry per block above it, and each block's blockID is set to its index in that list, which
 * setTowerResidents depends on. The static TaskManager.currentTask picks the task that every
 * method reads and writes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using MaterialUI;

/**
 * handles the building of the tower, the checking and explosion of the tower
 * and loading of assets for current tower
 */

public class towerBuilder : MonoBehaviour {
		//touchController script
		public TouchCamerControl touchControl;
		//prefab store for current base
		public GameObject bottomBlock;
		/// <summary>
		/// Count of blocks above the base; buildTower sets it, addBlock increments it, and
		/// goToNewScreen despawns tower[1] through tower[blocksArrayLength], so it is kept equal to
		/// tower.Count - 1.
		/// </summary>
		private int blocksArrayLength;
		//prefab store for current top block
		public GameObject topBlock;
		//list that holds every main block of the tower
		private List <GameObject> tower;

		//sprites for the current tower theme
		private Sprite currentBlockSprite;
		/// <summary>
		/// currentBlockSprite, currentBlockSprite1 and currentBlockSprite2 with their shadows serve
		/// block types 1, 2 and 3; towerLoader refills every sprite field for each theme.
		/// </summary>
		private Sprite currentBlockSprite1;
		private Sprite currentBlockSprite2;
		private Sprite currentBlockShadowSprite1;
		private Sprite currentBlockShadowSprite2;
		private Sprite topBlockSprite;
		private Sprite bottomBlockSprite;
		private Sprite topBlockShadowSprite;
		private Sprite currentBlockShadowSprite;
		private Sprite bottomBlockShadowSprite;

		//what current store of assets I have
		private int currentSubBlockType = 1;
		
		/// <summary>
		/// Filled in Start from TaskManager.data; addBlock edits the selected entry and then calls
		/// TaskManager.data.Save.
		/// </summary>
		private List<TaskClass> taskList;
		private TaskManager taskmange;
		private hubActivator hubactive;
		public checkbuttonAnimation checkedAnimator;
		public SwipeHandler swipeHandle;
		public GameObject hub;
		public GameObject menu;
		public GameObject calender;
		public MaterialUI.ScreenView screenview;
		public GameObject scrollClouds;
		/// <summary>
		/// Its renderer's bounds height is the vertical step between stacked blocks in both
		/// buildTower and addBlock.
		/// </summary>
		public GameObject defaultBlockSize;
		public SpriteRenderer groundSprite;
		/// <summary>
		/// Taken as the main camera's first child in Start and switched on when a block is added.
		/// </summary>
		private GameObject confetti;
		private ScoreHandler scoreHandle;
		public ScoreDisplay ScoreDisplay;
		public GameObject characterDisplay;


		private AudioHandler audioHandler;
		
		/// <summary>
		/// Order matters: towerLoader must fill the sprite fields before buildTower applies them,
		/// and the base must be tower[0] before buildTower reads its position.
		/// </summary>
		void Start () {
				// The Handler object must carry TaskManager, TouchCamerControl, hubActivator and
				// ScoreHandler; any touchControl set in the Inspector is replaced here.
				taskmange = GameObject.Find ("Handler").GetComponent<TaskManager> ();
				touchControl = GameObject.Find ("Handler").GetComponent<TouchCamerControl> ();
				hubactive = GameObject.Find ("Handler").GetComponent<hubActivator> ();
				confetti = Camera.main.transform.GetChild (0).gameObject;
				scoreHandle = GameObject.Find ("Handler").GetComponent<ScoreHandler> ();
				audioHandler = GameObject.Find ("AudioHandler").GetComponent<AudioHandler> ();

				tower = new List<GameObject> ();
			
				taskList = TaskManager.data.GetValue<List<TaskClass>>("tasksList");
				//start init the bottom of the tower
				bottomBlock = GameObject.Find ("blankBlock");

				// currentTowerLength is the number of blocks to rebuild above the base; a value of
				// 5 yields tower entries 1 to 5.
				blocksArrayLength = taskList [TaskManager.currentTask].currentTowerLength;
				towerLoader (taskList [TaskManager.currentTask].towerType);

				// The scene's blankBlock becomes tower[0]; goToNewScreen's despawn loop starts at
				// index 1, so the base survives screen changes.
				tower.Add (bottomBlock);

				buildTower (blocksArrayLength);
		}

		/**
		 * loads textures and builds tower + adds to the tower list
		 */
		public void buildTower(int towerLength){
				// The base keeps its scene position; only its sprites follow the theme loaded
				// last.
				bottomBlock.GetComponent<SpriteRenderer> ().sprite = bottomBlockSprite;
				bottomBlock.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = bottomBlockShadowSprite;
				//blank quat for block
				Quaternion newQuat = new Quaternion ();

				//lets let the base be under the first block
				Vector3 loopPos = tower [0].transform.position;

				// With towerLength 0 no block is spawned and the top block sits one step above the
				// base. With a block height of 1 and the base at y 0, towerLength 3 places blocks
				// at y 1, 2 and 3 and the top block at y 4.
				for(int i = 1; i < towerLength + 1; i++){
						//increment block opsition

						loopPos.y = loopPos.y + defaultBlockSize.GetComponent<Renderer>().bounds.size.y;
						GameObject blockVar = SimplePool.Spawn(Resources.Load ("baseBuildingBlock") as GameObject, loopPos, newQuat);

						//changes texture but not the built in components (colliders etc)
						int blockType = blockVar.GetComponent<baseBlockClass> ().blockType;

						// A blockType that is already non-zero is kept; only 0 is replaced with
						// the rotating type.
						if(blockType == 0){
								blockVar.GetComponent<baseBlockClass> ().blockType = currentSubBlockType;
								blockType = blockVar.GetComponent<baseBlockClass> ().blockType;
						}
						
						// Types 1, 2 and 3 map to the three mid sprites and their shadows; any
						// other value leaves the spawned sprites unchanged.
						if(blockType == 1){
								blockVar.GetComponent<SpriteRenderer>().sprite = currentBlockSprite;
								blockVar.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = currentBlockShadowSprite;
						}
						
						if(blockType == 2){
								blockVar.GetComponent<SpriteRenderer>().sprite = currentBlockSprite1;
								blockVar.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = currentBlockShadowSprite1;
						}
						
						if(blockType == 3){
								blockVar.GetComponent<SpriteRenderer>().sprite = currentBlockSprite2;
								blockVar.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = currentBlockShadowSprite2;
						}

						//give id current tower length and add to tower
						blockVar.GetComponent<baseBlockClass> ().blockID = tower.Count;
						// blockID is taken before the Add, so it equals this block's index in
						// tower.
						tower.Add (blockVar);
						// Rotates 1, 2, 3, 1: (1 % 3) + 1 = 2, (2 % 3) + 1 = 3, (3 % 3) + 1 = 1.
						// Being a field, the rotation carries on into addBlock and later rebuilds.
						currentSubBlockType = (currentSubBlockType % 3) + 1;
				}
				//inc pos slightly more for top block
				loopPos.y = loopPos.y + defaultBlockSize.GetComponent<Renderer>().bounds.size.y;

				// The top block is created once, then only moved.
				if (topBlock == null) {
						// Instantiated rather than pooled, and never stored in tower, so
						// goToNewScreen's despawn loop leaves it alone.
						topBlock = Instantiate(Resources.Load ("topBlock") as GameObject, loopPos, newQuat);
				} else {
						topBlock.transform.position = loopPos;
				}
				// Roof sprites are reapplied on every build so a theme switch also reaches an
				// existing top block.
				topBlock.GetComponent<SpriteRenderer>().sprite = topBlockSprite;
				topBlock.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = topBlockShadowSprite;
				// Keeps the count matched to the blocks just added so goToNewScreen despawns the
				// right range.
				blocksArrayLength = towerLength;

				//set all residents in tower
				setTowerResidents ();
				// setCamera reads topBlock, so these calls must follow the top block placement
				// above; bounds, camera and dailyCheck run once per build.
				touchControl.CalculateLevelBounds ();
				setCamera ();
				taskmange.dailyCheck ();
		}
		//setcamera back up to top block
		public void blockAniSetCamera(Vector3 topBlockPos){
				// z is pinned to -10, so only x and y follow the given point.
				Vector3 cameraPosition = topBlockPos;
				cameraPosition.z = -10;
				Camera.main.transform.position = cameraPosition;
		}

		//position main camera based off topBlock location
		public void setCamera(){
				// Same as blockAniSetCamera but centred on the current top block.
				Vector3 cameraPosition = topBlock.transform.position;
				cameraPosition.z = -10;
				Camera.main.transform.position = cameraPosition;

		}
		/**
		 * move top block down, add new tower piece and move top block back on top of tower
		 */
		public void addBlock () {
			// The checkedTask flag limits this to one block per task; a repeat call does nothing
			// while the flag stays true.
			if (taskList [TaskManager.currentTask].checkedTask == false) {
			taskList [TaskManager.currentTask].checkedTask = true;
			taskList [TaskManager.currentTask].checkedDate = System.DateTime.Today;
			//allows the finish panel to be displayed
			taskList [TaskManager.currentTask].panelCanDisplay = true;

			confetti.SetActive(true);
			//block down
			tower [tower.Count - 1].AddComponent<BoxCollider2D>().size = new Vector2(2.2f, 0.8f);

			// topMod is one block height above the current top block; the level bounds get a 0.1
			// margin above it and the camera jumps there.
			Vector3 topMod = topBlock.transform.position;
			topMod.y = topMod.y + defaultBlockSize.GetComponent<Renderer>().bounds.size.y;
			touchControl.SetLevelBoundsBlockDropAni(topMod.y + .1f);
			blockAniSetCamera(topMod);
			// The new block starts at x 0, 5 units above the top block, and falls under the
			// Rigidbody2D added below.
			GameObject blockVar = SimplePool.Spawn(Resources.Load ("baseBuildingBlock") as GameObject, new Vector3(0, topBlock.transform.position.y + 5, 0), new Quaternion());

			topBlock.transform.position = blockVar.transform.position;
			// As a child, the top block travels with the falling block, then sits 0.75 above its
			// centre.
			topBlock.transform.SetParent (blockVar.transform);
			topBlock.transform.position = new Vector3 (blockVar.transform.position.x, blockVar.transform.position.y + .75f, blockVar.transform.position.z);

			
			topBlock.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = topBlockShadowSprite;
				
			// The previous last entry received a 2.2 by 0.8 collider above, giving this falling
			// block, with its own 2.2 by 0.9 collider and body, something to land on.
			blockVar.AddComponent<Rigidbody2D>();
				
			blockVar.AddComponent<BoxCollider2D>().size = new Vector2(2.2f, 0.9f);
			blockVar.AddComponent<collisionHandler>();
			// Unlike buildTower, the type is set unconditionally, and currentSubBlockType is not
			// advanced here, so the next add or build starts from this same type.
			blockVar.GetComponent<baseBlockClass> ().blockType = currentSubBlockType;

			int blockType = blockVar.GetComponent<baseBlockClass> ().blockType;
			
			if(blockType == 1){
					blockVar.GetComponent<SpriteRenderer>().sprite = currentBlockSprite;
					blockVar.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = currentBlockShadowSprite;
			}
			
			if(blockType == 2){
					blockVar.GetComponent<SpriteRenderer>().sprite = currentBlockSprite1;
					blockVar.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = currentBlockShadowSprite1;
			}
			
			if(blockType == 3){
					blockVar.GetComponent<SpriteRenderer>().sprite = currentBlockSprite2;
					blockVar.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = currentBlockShadowSprite2;
			}

			// As in buildTower, blockID equals the block's index in tower.
			blockVar.GetComponent<baseBlockClass> ().blockID = tower.Count;
			tower.Add (blockVar);

			// The local count and the saved currentTowerLength both grow by one, so a later Start
			// rebuilds the same height.
			blocksArrayLength = blocksArrayLength + 1;
			taskList [TaskManager.currentTask].currentTowerLength++;

			// setLongestStreak runs right after the increment so it sees the new streak.
			taskList [TaskManager.currentTask].activeStreak++;
			taskList [TaskManager.currentTask].setLongestStreak();
			checkedAnimator.switchCheckSprite ();
			// probabilityCalc may add resident score before addDailyScore; UpdateScore runs after
			// both so the display includes them.
			probabilityCalc ();
			scoreHandle.addDailyScore ();
			this.ScoreDisplay.UpdateScore ();
			hubactive.setHubInfo();
			taskmange.setCalendarFields(false, 1);
			
			// Saving last persists the flag, date, length and streak changes made above.
			TaskManager.data.Save ();}

		}
		/**
		 * despawns the blocks of the tower, clears the clouds and transitions to another screen
		 */
		public void goToNewScreen(int screenNum){
				// Despawns tower[1] through tower[blocksArrayLength]; RemoveRange(1, Count - 1)
				// then leaves only the base, and with Count 1 it removes nothing.
				for(int i = 1; i < blocksArrayLength + 1; i++){
					SimplePool.Despawn(tower[i]);
				}
				tower.RemoveRange (1, tower.Count - 1);
				scrollClouds.GetComponent<CloudManagerScript> ().clearClouds ();
				scrollClouds.SetActive (false);
				screenview.Transition(screenNum);
		}

		/**
		 * reset the level every block explode + instantiate a new top block
		 */
		public void explodeTower(){
				// Input and overlay panels are turned off so nothing acts on the tower while it
				// blows up.
				swipeHandle.enabled = false;
				hub.SetActive(false);
				menu.SetActive(false);
				calender.SetActive (false);
				hubactive.enabled = false;
				touchControl.enabled = false;
				taskmange.deactivateResetPanel ();
				// The top block gets its own body and explosion because it is not in tower.
				topBlock.AddComponent<Rigidbody2D>();
				topBlock.GetComponent<ExplosionHandler>().setActiveExp();

				// The coroutine stops at its first wait, so the loop below runs in the same frame
				// and the alert appears two seconds later.
				StartCoroutine (resetTaskRoutine ());

				// Index 0 is included, so the base block explodes too.
				for(int i = 0; i < tower.Count; i++){
						tower [i].AddComponent<Rigidbody2D>();
						tower[i].GetComponent<ExplosionHandler>().setActiveExp();
				}
		}


		//used to hold execution so user can see explosion but lets gui show up
		private IEnumerator resetTaskRoutine() {
			// The alert's close callback is the only path to OnMessageClose.
			yield return new WaitForSeconds (2);
			DialogManager.ShowAlert("Try to build it even bigger this time!"
				,() => {
				OnMessageClose();
				}
				,"OK", "Tower Was Reset", MaterialIconHelper.GetIcon("info_outline"));	

		}

		void OnMessageClose() {	
			// The task is reset only when the alert is closed, not when the explosion starts.
			taskmange.resetTask();
		}

		//reinit with new tower type
		public void switchTower(int towerInt, int towerSize){
				// Loads the theme first so buildTower applies the new sprites; buildTower stacks
				// from the base position and appends to tower.
				towerLoader (towerInt);
				buildTower (towerSize);
		}

		/**
		 * switches to asian themed tower, if its not one its reg theme
		 */
		private void towerLoader(int towerType){
			// Any value other than 2 uses the regular clouds.
			if (towerType == 2) {
				Sprite Cloud0 = Resources.Load<Sprite> ("AsianCloud1");
				Sprite Cloud1 = Resources.Load<Sprite> ("AsianCloud2");
				Sprite Cloud2 = Resources.Load<Sprite> ("AsianCloud3");
				// startClouds receives the three cloud sprites in order 1, 2, 3.
				scrollClouds.GetComponent<CloudManagerScript> ().startClouds (Cloud0, Cloud1, Cloud2);
			} else {
				Sprite Cloud0 = Resources.Load<Sprite> ("regCloud1");
				Sprite Cloud1 = Resources.Load<Sprite> ("regCloud2");
				Sprite Cloud2 = Resources.Load<Sprite> ("regCloud3");
				scrollClouds.GetComponent<CloudManagerScript> ().startClouds (Cloud0, Cloud1, Cloud2);
			}
		
			//URBAN
			if (towerType == 0) {
					// Each theme loads a base, three mid sprites and a roof, each paired with the
					// same path plus "Shadow", e.g. Urban/Urban_mid1 with Urban/Urban_mid1Shadow.
					// A missing path makes Resources.Load return null, leaving that sprite empty.
					string bottomTest = "Urban/Urban_bottom";
					string groundTest = "Backgrounds/GroundBrickLong";
					string shadTest = bottomTest + "Shadow";
					
					//ground sprite
					groundSprite.sprite = (Sprite)Resources.Load (groundTest, typeof(Sprite));
					//switch out resources
					bottomBlockSprite = (Sprite)Resources.Load (bottomTest, typeof(Sprite));
					bottomBlockShadowSprite = (Sprite)Resources.Load (shadTest, typeof(Sprite));
					
					string currentBlockTest = "Urban/Urban_mid1";
					shadTest = currentBlockTest + "Shadow";
					
					currentBlockSprite = (Sprite)Resources.Load (currentBlockTest, typeof(Sprite));
					currentBlockShadowSprite = (Sprite)Resources.Load (shadTest, typeof(Sprite));
					
					currentBlockTest = "Urban/Urban_mid2";
					shadTest = currentBlockTest + "Shadow";
					
					currentBlockSprite1 = (Sprite)Resources.Load (currentBlockTest, typeof(Sprite));
					currentBlockShadowSprite1 = (Sprite)Resources.Load (shadTest, typeof(Sprite));

					currentBlockTest = "Urban/Urban_mid3";
					shadTest = currentBlockTest + "Shadow";
					
					currentBlockSprite2 = (Sprite)Resources.Load (currentBlockTest, typeof(Sprite));
					currentBlockShadowSprite2 = (Sprite)Resources.Load (shadTest, typeof(Sprite));
					
					// bottomTest is reused here to hold the roof path.
					bottomTest = "Urban/Urban_roof";
					shadTest = bottomTest + "Shadow";
					
					//top block
					topBlockSprite = (Sprite)Resources.Load (bottomTest, typeof(Sprite));
					topBlockShadowSprite = (Sprite)Resources.Load (shadTest, typeof(Sprite));
			}

			//MEDIEVAL
			if (towerType == 1) {
					string bottomTest;
					// Medieval and Japanese use the grass ground; Urban and Monster use brick.
					string groundTest = "Backgrounds/GroundGrassLong";
					string shadTest;
					//ground sprite
					groundSprite.sprite = (Sprite)Resources.Load (groundTest, typeof(Sprite));
					
					bottomTest = "Medieval/Medieval_bottom";
					shadTest = bottomTest + "Shadow";
					bottomBlockSprite = (Sprite)Resources.Load (bottomTest, typeof(Sprite));
					bottomBlockShadowSprite = (Sprite)Resources.Load (shadTest, typeof(Sprite));
					
					string currentBlockTest = "Medieval/Medieval_mid1";
					shadTest = currentBlockTest + "Shadow";
					
					currentBlockSprite = (Sprite)Resources.Load (currentBlockTest, typeof(Sprite));
					currentBlockShadowSprite = (Sprite)Resources.Load (shadTest, typeof(Sprite));
					
					currentBlockTest = "Medieval/Medieval_mid2";
					shadTest = currentBlockTest + "Shadow";
					
					currentBlockSprite1 = (Sprite)Resources.Load (currentBlockTest, typeof(Sprite));
					currentBlockShadowSprite1 = (Sprite)Resources.Load (shadTest, typeof(Sprite));
					
					currentBlockTest = "Medieval/Medieval_mid3";
					shadTest = currentBlockTest + "Shadow";
					
					currentBlockSprite2 = (Sprite)Resources.Load (currentBlockTest, typeof(Sprite));
					currentBlockShadowSprite2 = (Sprite)Resources.Load (shadTest, typeof(Sprite));
					
					bottomTest = "Medieval/Medieval_roof";
					shadTest = bottomTest + "Shadow";
					
					//top block
					topBlockSprite = (Sprite)Resources.Load (bottomTest, typeof(Sprite));
					topBlockShadowSprite = (Sprite)Resources.Load (shadTest, typeof(Sprite));
			}	

			//JAPANESEE
			if (towerType == 2) {
					string bottomTest;
					string groundTest = "Backgrounds/GroundGrassLong";
					string shadTest;

					//ground sprite
					groundSprite.sprite = (Sprite)Resources.Load (groundTest, typeof(Sprite));

					bottomTest = "Japanese/Japanese_bottom";
					shadTest = bottomTest + "Shadow";
					bottomBlockSprite = (Sprite)Resources.Load (bottomTest, typeof(Sprite));
					bottomBlockShadowSprite = (Sprite)Resources.Load (shadTest, typeof(Sprite));
					
					string currentBlockTest = "Japanese/Japanese_mid1";
					shadTest = currentBlockTest + "Shadow";
					
					currentBlockSprite = (Sprite)Resources.Load (currentBlockTest, typeof(Sprite));
					currentBlockShadowSprite = (Sprite)Resources.Load (shadTest, typeof(Sprite));
					
					currentBlockTest = "Japanese/Japanese_mid2";
					shadTest = currentBlockTest + "Shadow";
					
					currentBlockSprite1 = (Sprite)Resources.Load (currentBlockTest, typeof(Sprite));
					currentBlockShadowSprite1 = (Sprite)Resources.Load (shadTest, typeof(Sprite));
					
					currentBlockTest = "Japanese/Japanese_mid3";
					shadTest = currentBlockTest + "Shadow";
					
					currentBlockSprite2 = (Sprite)Resources.Load (currentBlockTest, typeof(Sprite));
					currentBlockShadowSprite2 = (Sprite)Resources.Load (shadTest, typeof(Sprite));
					
					bottomTest = "Japanese/Japanese_roof";
					shadTest = bottomTest + "Shadow";
					
					//top block
					topBlockSprite = (Sprite)Resources.Load (bottomTest, typeof(Sprite));
					topBlockShadowSprite = (Sprite)Resources.Load (shadTest, typeof(Sprite));
			}

			//MONSTER/FUTURISTIC
			if (towerType == 3) {

					// A tower type outside 0 to 3 matches none of the four theme blocks, so block
					// and ground sprites from the previous call stay in place.
					string bottomTest;
					string groundTest = "Backgrounds/GroundBrickLong";
					string shadTest;

					//ground sprite
					groundSprite.sprite = (Sprite)Resources.Load (groundTest, typeof(Sprite));

					//switch out resources
					bottomTest = "Monster/Monster_bottom";
					shadTest = bottomTest + "Shadow";
					bottomBlockSprite = (Sprite)Resources.Load (bottomTest, typeof(Sprite));
					bottomBlockShadowSprite = (Sprite)Resources.Load (shadTest, typeof(Sprite));
					
					string currentBlockTest = "Monster/Monster_mid1";
					shadTest = currentBlockTest + "Shadow";
					
					currentBlockSprite = (Sprite)Resources.Load (currentBlockTest, typeof(Sprite));
					currentBlockShadowSprite = (Sprite)Resources.Load (shadTest, typeof(Sprite));
					
					currentBlockTest = "Monster/Monster_mid2";
					shadTest = currentBlockTest + "Shadow";
					
					currentBlockSprite1 = (Sprite)Resources.Load (currentBlockTest, typeof(Sprite));
					currentBlockShadowSprite1 = (Sprite)Resources.Load (shadTest, typeof(Sprite));
					
					currentBlockTest = "Monster/Monster_mid3";
					shadTest = currentBlockTest + "Shadow";
					
					currentBlockSprite2 = (Sprite)Resources.Load (currentBlockTest, typeof(Sprite));
					currentBlockShadowSprite2 = (Sprite)Resources.Load (shadTest, typeof(Sprite));
					
					bottomTest = "Monster/Monster_roof";
					shadTest = bottomTest + "Shadow";
					
					//top block
					topBlockSprite = (Sprite)Resources.Load (bottomTest, typeof(Sprite));
					topBlockShadowSprite = (Sprite)Resources.Load (shadTest, typeof(Sprite));
			}	
			
		}
		/**
		 * places every unlocked resident on its block of the tower
		 */
		private void setTowerResidents(){
				//init all residents in tower
				for(int i = 0; i < taskList[TaskManager.currentTask].unlockedChars.Length; i++){
						// unlockedChars[i] holds the tower index where character i lives, with 0
						// meaning locked, so the base never gets a resident; e.g. unlockedChars[2]
						// = 4 places character 2 on tower[4]. Each stored index must be below
						// tower.Count.
						if(taskList[TaskManager.currentTask].unlockedChars[i] > 0){
								tower [taskList [TaskManager.currentTask].unlockedChars [i]].GetComponent<baseBlockClass> ().setCharacterSelect (i);
								tower [taskList [TaskManager.currentTask].unlockedChars [i]].GetComponent<baseBlockClass> ().hasCharacter = true;
								tower [taskList [TaskManager.currentTask].unlockedChars [i]].GetComponent<baseBlockClass> ().characterWindowChoice = i;
								// The block records the tower type so the resident can be themed
								// to match.
								tower [taskList [TaskManager.currentTask].unlockedChars [i]].GetComponent<baseBlockClass> ().typeofBase = taskList [TaskManager.currentTask].towerType;
						}
				}
		}

		public void activateCharacterDialog(){
			// Alpha is zeroed first so CrossFadeAlpha fades from invisible to opaque over 0.3
			// seconds; false means the fade uses scaled time.
			characterDisplay.SetActive (true);
			characterDisplay.GetComponent<Image> ().canvasRenderer.SetAlpha (0f);
			characterDisplay.GetComponent<Image> ().CrossFadeAlpha (1, .3f, false);
		}



		private void probabilityCalc(){
				// The integer Random.Range excludes its upper bound, giving 1 to 4, so each added
				// block has a 1 in 4 chance to unlock a resident.
				if(Random.Range(1,5) == 1){
						taskList[TaskManager.currentTask].characterManager();
						ToastManager.Show("Resident Unlocked +100", 2.0f
						,colorConverter.HexToColor ("FFFFFF", 255), colorConverter.HexToColor ("2196F3", 255), 14, null);

						scoreHandle.addResidentScore();
						scoreHandle.SetNumUnlockedCharacters();
						// Called again so the new resident appears on its block at once, without a
						// rebuild.
						setTowerResidents();

						audioHandler.PlayUnlockSound ();
				}
		}

		//not in use atm
		private void Update () {

		}
}
