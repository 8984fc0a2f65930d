using UnityEngine;

[System.Serializable]
public class musicPlayer:MonoBehaviour{

	[System.NonSerialized]
	public static bool globalSoundPlayFlag;

	public AudioClip menuMusic;

	public AudioClip ingameMusic_01;
	public AudioClip ingameMusic_02;
	public AudioClip ingameMusic_03;
	public AudioClip ingameMusic_04;

	public virtual void Awake(){
		// Sets the flag and turns sound on every time this object wakes.
		globalSoundPlayFlag = true;
		
		// Keeps this object through scene loads so OnLevelWasLoaded can change the music between
		// scenes.
		DontDestroyOnLoad(gameObject);
		
		PlayerPrefs.SetInt	("soundEnabled"			, 1);//sound enabled
	}


	public virtual void Update () {	
	}

	/// <summary>
	/// The level number is the build index, so the cases must match the order of scenes in the
	/// build settings. Moving a scene there changes which music it gets.
	/// </summary>
	public virtual void OnLevelWasLoaded(int level){	

		print ("loaded Level: "+level);
		switch (level){
			// These scenes get no music: the source is turned off, not just paused.
			case 0	:	//intro_Scene
			case 4	:	//LoadingScene
			case 5	:	//gamePlayScene1
			case 6	:	//gamePlayScene2
			case 7	:	//gamePlayScene3
			case 8	:	//loadingScreen
			case 9	:	//achievementScene
			case 10	:	//worldSelectionScene
			case 79	:	//introVideo
				audio.enabled = false;		
				break;
			
			// Menus and selection screens play menu music; when it is already playing, moving
			// between menus does not restart it.
			case 1	:	//PLAY1
			case 2	:	//PLAY2
			case 3	:	//PLAY3
			case 11	:	//level_Selection_ep1
			case 12	:	//level_Selection_ep2
			case 13	:	//level_Selection_ep3
			case 14	:	//level_Selection_ep4
			case 15	:	//level_Selection_ep5
			case 16	:	//level_Selection_ep6
			case 77	:	//introScene
			case 78	:	//optionScene
				
				audio.enabled = true;
				// Assigning clip to a playing source stops it, so the isPlaying check below then
				// starts the new clip.
				audio.clip=menuMusic;
				if (!audio.isPlaying)
				audio.Play();
				break;
				
			///////////////////// Music for Level manager  ////////////////////////////////////		
			case 17	://level_01
			case 18	://level_02
			case 19	://level_03
			case 20	://level_04
			case 21	://level_05
			case 22	://level_06
			case 23	://level_07
			case 24	://level_08
			case 25	://level_09
			case 26	://level_10
				
				audio.enabled = true;
				audio.clip=ingameMusic_01;
				if (!audio.isPlaying)
				audio.Play();
				break;
				
			case 27	://level_11
			case 28	://level_12
			case 29	://level_13
			case 30	://level_14
			case 31	://level_15
			case 32	://level_16
			case 33	://level_17
			case 34	://level_18
			case 35	://level_19
			case 36	://level_20	
			
				audio.enabled = true;
				audio.clip=ingameMusic_02;
				if (!audio.isPlaying)
				audio.Play();
				break;
				
				
			case 37	://level_21
			case 38	://level_22
			case 39	://level_23
			case 40	://level_24
			case 41	://level_25
			case 42	://level_26
			case 43	://level_27
			case 44	://level_28
			case 45	://level_29
			case 46	://level_30
			
				audio.enabled = true;
				audio.clip=ingameMusic_03;
				if (!audio.isPlaying)
				audio.Play();
				break;
				
			case 47	://level_31
			case 48	://level_32
			case 49	://level_33
			case 50	://level_34
			case 51	://level_35
			case 52	://level_36
			case 53	://level_37
			case 54	://level_38
			case 55	://level_39
			case 56	://level_40
			
				audio.enabled = true;
				audio.clip=ingameMusic_04;
				if (!audio.isPlaying)
				audio.Play();
				break;


			case 57	: 	//level_41
			case 58	: 	//level_42
			case 59	: 	//level_43
			case 60	: 	//level_44
			case 61	: 	//level_45
			case 62	: 	//level_46
			case 63	: 	//level_47
			case 64	: 	//level_48
			case 65	: 	//level_49
			case 66	: 	//level_50
			
				audio.enabled = true;
				audio.clip=ingameMusic_01;
				if (!audio.isPlaying)
				audio.Play();
				break;	
			
			case 67	: 	//level_51
			case 68	: 	//level_52
			case 69	: 	//level_53
			case 70	: 	//level_54
			case 71	: 	//level_55
			case 72	: 	//level_56
			case 73	: 	//level_57
			case 74	: 	//level_58
			case 75	: 	//level_59
			case 76	: 	//level_60	
			
				audio.enabled = true;
				audio.clip=ingameMusic_02;
				if (!audio.isPlaying)
				audio.Play();
				break;
		}
	}
}
