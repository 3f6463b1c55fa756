/*
 * Drives a game's main menu and in-game overlay built from iGUI widgets: button handlers switch
 * containers on and off, set Time.timeScale and start coroutines. The normal flow runs from
 * start_button_Click, which shows a random quote and loads scene 1 after a delay, through
 * OnLevelWasLoaded revealing the play button, to play_button_Click starting the round. getInstance
 * exposes the component set in Awake, and EndTheGame opens the end screen, after which Update
 * counts the gold label up frame by frame. Update also shows and blinks a kill-streak badge from
 * the public i_killStreak. Two coroutines exchange scores with a web server through WWW form
 * posts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using iGUI;

public class iGUICode_LHT_MainMenu3 : MonoBehaviour {
	/// <summary>
	/// Widget references are public but hidden from the Inspector; this class only toggles their
	/// enabled state and writes their label text.
	/// </summary>
	[HideInInspector]
	public iGUIButton main_menu_from_scores_button;
	[HideInInspector]
	public iGUIRoot root1;
	[HideInInspector]
	public iGUIContainer HUD;
	[HideInInspector]
	public iGUILabel thequote;
	[HideInInspector]
	public iGUILabel title_text;
	[HideInInspector]
	public iGUILabel loading_text;
	[HideInInspector]
	public iGUIImage black;
	[HideInInspector]
	public iGUILabel gold_count_label;
	[HideInInspector]
	public iGUIContainer about_container;
	[HideInInspector]
	public iGUIImage background;
	[HideInInspector]
	public iGUIButton main_menu_from_about_button;
	[HideInInspector]
	public iGUIButton start_button;
	[HideInInspector]
	public iGUIButton options_button;
	[HideInInspector]
	public iGUIButton highscores_button;
	[HideInInspector]
	public iGUILabel highscores_label;
	[HideInInspector]
	public iGUIButton about_button;
	[HideInInspector]
	public iGUIContainer main_container;
	[HideInInspector]
	public iGUIContainer loading_container;
	[HideInInspector]
	public iGUIContainer scores_container;
	[HideInInspector]
	public iGUIContainer options_container;
	[HideInInspector]
	public iGUIContainer pause_container;
	[HideInInspector]
	public iGUIButton main_menu_from_options_button;
	[HideInInspector]
	public iGUIButton pause_button;
	[HideInInspector]
	public iGUIButton restart_button;
	[HideInInspector]
	public iGUIButton resume_button;
	[HideInInspector]
	public iGUIButton main_menu_from_game_button;
	[HideInInspector]
	public iGUISwitch sounds_switch;
	[HideInInspector]
	public iGUIContainer end_container;
	[HideInInspector]
	public iGUIContainer streak_container;
	[HideInInspector]
	public iGUILabel streak_label;
	[HideInInspector]
	public iGUIButton name_submit_button;
	[HideInInspector]
	public iGUITextarea name_area;
	[HideInInspector]
	public iGUISwitch music_switch;
	[HideInInspector]
	public iGUIButton play_button;
	[HideInInspector]
	public iGUIButton google_button;
	[HideInInspector]
	public iGUIButton steam_button;
	[HideInInspector]
	public iGUILabel lasthit_count;
	[HideInInspector]
	public iGUILabel early_count;
	[HideInInspector]
	public iGUILabel late_count;
	[HideInInspector]
	public iGUILabel ignore_count;
	/// <summary>
	/// Streak value last written to streak_label; Update compares it with i_killStreak to detect
	/// changes, and it is not reset when a streak ends.
	/// </summary>
	private int i_streakShowing;
	/// <summary>
	/// Current kill streak, read every frame by Update, which shows the badge only while it exceeds
	/// 1; nothing in this class writes it.
	/// </summary>
	public int i_killStreak;
	/// <summary>
	/// Set true when play is clicked; nothing in this class sets it back to false.
	/// </summary>
	public bool b_allowCreeps;
	public AudioClip streak_end_sound;
	
	/// <summary>
	/// Pause toggle shared by the pause, resume, restart and game-to-menu handlers, each of which
	/// restores timeScale to 1 when clearing it.
	/// </summary>
	private bool b_isPaused;
	/// <summary>
	/// Assigned in Awake, so with several such components the last one to awake wins, and it is
	/// null before any Awake has run.
	/// </summary>
	private static iGUICode_LHT_MainMenu3 instance;
	
	/// <summary>
	/// Target and displayed values for the end-screen gold count; floats so Update can close the
	/// gap by fractions each frame.
	/// </summary>
	float end_gold;
	float counted_gold;
	/// <summary>
	/// True while the streak badge is shown, so starting and ending a streak each trigger their
	/// actions exactly once.
	/// </summary>
	private bool b_onStreak;
	/// <summary>
	/// Pool of loading-screen texts; start and restart each put one picked at random into thequote.
	/// </summary>
	private string[] quotes = {"My argument against God was that the universe seemed so cruel and unjust. But how had I got this idea of just and unjust? A man does not call a line crooked unless he has someidea of a straight line. What was I comparing this universe with when I called it unjust? \n -C.S. Lewis",
		"God is no fonder of intellectual slackers than of any other slackers.  If you are thinking of becoming aChristian, I warn you you are embarking on something which is going to take the whole of you, brainsand all.  But, fortunately, it works the other way round.  Anyone who is honestly trying to bea Christian will soon find his intelligence being sharpened: one of the reasons why it needs nospecial education to be a Christian is that Christianity is an education itself.  That is why an uneducated believer like Bunyan was able to write a book [ The Pilgrim's Progress ] that hasastonished the whole world. \n -C.S. Lewis",
		"Then we shall be able to take part in the discussionof the question of why it is that we and the universe exist. If we find the answer to that,it would be the ultimate triumph of human reason, for then we would know the mind of God \n -StephenHawking",
		"Astronomy leads us to a unique event, a universe which was created out of nothing, onewith the very delicate balance needed to provide exactly the conditions required to permit life, and one which has an underlying (one might say 'supernatural') plan. \n -Arno Penzias (Nobel prize in physics)",
		"This sense of wonder leads most scientists to a Superior Being - der Alte, the OldOne, as Einstein affectionately called the Deity - a Superior Intelligence, the Lord of all Creationand Natural Law. \n -Abdus Salam, winner of the 1979 Nobel Prize in Physics",
		"The more I studyscience, the more I believe in God. \n -Albert Einstein",
		"I believe that the more thoroughlyscience is studied, the further does it take us from anything comparable to atheism. If you study science deep enough and long enough, it will force you to believe in God. \n -Lord WilliamKelvin,  inventor of the Kelvin temperature scale.",
		"Another source of conviction in the existenceof God, connected with the reason and not with the feelings, impresses me as having much moreweight. This follows from the extreme difficulty or rather impossibility of conceiving thisimmense and wonderful universe, including man with his capacity of looking far backwards andfar into futurity, as the result of blind chance or necessity. When thus reflecting I feelcompelled to look to a First Cause having an intelligent mind in some degree analogous tothat of man; and I deserve to be called a Theist. \n -Charles Darwin, the founder of evolutionarybiology, as quoted in his autobiography.",
		"To love at all is to be vulnerable. Love anything andyour heart will be wrung and possibly broken. If you want to make sure of keeping it intact youmust give it to no one, not even an animal. Wrap it carefully round with hobbies and littleluxuries; avoid all entanglements. Lock it up safe in the casket or coffin of your selfishness.But in that casket, safe, dark, motionless, airless, it will change. It will not be broken; itwill become unbreakable, impenetrable, irredeemable. \n -C.S. Lewis",
		"If we find ourselves witha desire that nothing in this world can satisfy, the most probable explanation is that we weremade for another world. \n -C.S. Lewis",
		"[Jesus] died not for men, but for each man. If each manhad been the only man made, He would have done no less. \n -C.S. Lewis",
		"I didn't go to religion to make me happy. I always knew a bottle of Port would do that. If you want a religion to make youfeel really comfortable, I certainly don't recommend Christianity. \n -C.S. Lewis",
		"All that are inHell, choose it. Without that self-choice there could be no Hell. No soul that seriously and constantly desires joy will ever miss it. Those who seek find. Those who knock it is opened. \n -C.S. Lewis",
		"A proud man is always looking down on things and people; and, of course, as long as you arelooking down, you cannot see something that is above you. \n -C.S. Lewis",
		"Mental pain is lessdramatic than physical pain, but it is more common and also more hard to bear. The frequent attempt to conceal mental pain increases the burden: it is easier to say 'My tooth is aching'than to say 'My heart is broken'. \n -C.S. Lewis",
		"Some men see things as they are, and say, 'Why?' Still others dream of things that never were and say, 'Why not?'",
		"Change is not something you do, it's something you allow. \n-Will Garcia",
		"Those who confess ignorance show it once. The person who conceals it shows it many times.",
		"Your behavior while people are watching is important. However, your behavior while no one is watching is more important, for it reveals your true character.",
		"Let go of anger - it is an acid that burns away the delicate layers of your happiness",
		"The good you do today, people will often forget tomorrow; Do good anyway. Give the world the best you have, and it may never be enough; Give the world the best you've got anyway. You see, in the final analysis, it is between you and God; It was never between you and them anyway. \n -Dr. Kent M. Keith",
		"When you were born, you cried and the world rejoiced. Live your life so that when you die, the world cries and you rejoice",
		"If you keep doing what you have always done - you will keep getting what you've always gotten. \n - Kenneth Blanchard",
		"If I accept you as you are, I will make you worse; however if I treat you as though you are what you are capable of becoming, I help you become that. \n - Johann Wolfgang Von Goethe",
		"'Blessed are you when others revile you and persecute you and utter all kinds of evil against you falsely on my account. \n - Jesus",
		"You have heard the law that says, 'Love your neighbor' and hate your enemy. But I say, love your enemies! Pray for those who persecute you! In that way, you will be acting as true children of your Father in heaven. For he gives his sunlight to both the evil and the good, and he sends rain on the just and the unjust alike. If you love only those who love you, what reward is there for that? Even corrupt tax collectors do that much. If you are kind only to your friends, how are you different from anyone else? \n-Jesus \n Matthew 5:43-47",
		"Do to others whatever you would like them to do to you. This is the essence of all that is taught in the law and the prophets. \n -Jesus \n-Matthew 7:12",
		"'Teacher, which is the most important commandment in the law of Moses?' Jesus replied, ''You must love the Lord your God with all your heart, all your soul, and all your mind.' This is the first and greatest commandment. A second is equally important: 'Love your neighbor as yourself.' The entire law and all the demands of the prophets are based on these two commandments.' \n -Matthew 22:36-40",
		"Then, calling the crowd to join his disciples, he said, 'If any of you wants to be my follower, you must turn from your selfish ways, take up your cross, and follow me. If you try to hang on to your life, you will lose it. But if you give up your life for my sake and for the sake of the Good News, you will save it. And what do you benefit if you gain the whole world but lose your own soul? Is anything worth more than your soul? If anyone is ashamed of me and my message in these adulterous and sinful days, the Son of Man will be ashamed of that person when he returns in the glory of his Father with the holy angels.' \n -Mark 8:34-38",
		"And so I tell you, keep on asking, and you will receive what you ask for. Keep on seeking, and you will find. Keep on knocking, and the door will be opened to you. For everyone who asks, receives. Everyone who seeks, finds. And to everyone who knocks, the door will be opened. \n -Luke 11:9-10",
		"You have heard that it was said, 'Eye for eye, and tooth for tooth.' But I tell you, do not resist an evil person. If anyone slaps you on the right cheek, turn to them the other cheek also. And if anyone wants to sue you and take your shirt, hand over your coat as well. \n -Jesus",
		"So when you give to the needy, do not announce it with trumpets, as the hypocrites do in the synagogues and on the streets, to be honored by others. Truly I tell you, they have received their reward in full. But when you give to the needy, do not let your left hand know what your right hand is doing, so that your giving may be in secret. Then your Father, who sees what is done in secret, will reward you. \n -Jesus",
		"Let us never forget that government is ourselves and not an alien power over us. The ultimate rulers of our democracy are not a President and senators and congressmen and government officials, but the voters of this country. \n -Franklin D. Roosevelt",
		"Human kindness has never weakened the stamina or softened the fiber of a free people. A nation does not have to be cruel to be tough. \n -Franklin D. Roosevelt",
		"Self-interest is the enemy of all true affection. \n -Franklin D. Roosevelt",
		"The virtues are lost in self-interest as rivers are lost in the sea. \n -Franklin D. Roosevelt",
		"There are an estimated 1.2 million children trafficked each year as sex slaves",
		"The sum of money Americans pay to view porn each year is $13Billion. 88% of scenes in porn films contain acts of physical aggression. The average age at which a child views porn is 11",
		"66% of porn performers have Herpes, 12-28% have sexually transmitted diseases, and 7% have HIV. -Dr. Sharon Mitchell",
		"Every year more than 3 million reports of child abuse are made in the United States",
		"1 in 6 men have experienced abusive sexual experiences before age 18",
		"The human race has no evolutionary need for morality (it does not benefit ones survival to show charity, in fact it often comes at a hindrance) yet moral conviction is evidently a universally experienced phenomenon"
	};
	
	/// <summary>
	/// Form POST targets used by PostScore and GetScore respectively.
	/// </summary>
	string PostScoreUrl = "http://www.scores.example/score_add.php";
	string GetHighscoreUrl = "http://www.scores.example/score_read.php";
	/// <summary>
	/// Sent as the limit field with every high-score request.
	/// </summary>
	int getLimitScore = 99;
	/// <summary>
	/// Starts true so Update leaves the gold label alone until EndTheGame clears it.
	/// </summary>
	bool b_goldCounted = true;
	// Use this for initialization
	void Start () {
		// Logs the size of the quote pool once at startup.
		print(quotes.Length);
	}
	
	void Awake(){
		// Set in Awake rather than Start, so getInstance already returns this component when Start
		// methods run.
		instance = this;
	}
	
	void OnLevelWasLoaded(int level){
		// Scene 1 is the one start and restart load; once it is in, the play button replaces the
		// loading text and the black image stops catching clicks.
		if(level == 1){
			play_button.setEnabled(true);
			loading_text.setEnabled(false);
			black.ignoreClicks = true;
		}
	}
	
	public void EndTheGame(int final_gold, int lasthits, int earlymiss, int latemiss, int ignored){
		end_container.setEnabled(true);
		// A scale of 0.01 rather than 0 slows the game behind the end screen; Update still runs
		// every frame, so the gold count-up proceeds at frame rate.
		Time.timeScale = 0.01f;
		HUD.setEnabled(false);
		pause_container.setEnabled(false);
		// Resetting counted_gold and clearing b_goldCounted restarts the Update count-up from zero
		// toward final_gold.
		gold_count_label.label.text = "0";
		counted_gold = 0;
		end_gold = final_gold;
		b_goldCounted = false;
		// Sum of all outcomes, clamped to 1 so an empty round shows 0% everywhere instead of
		// dividing by zero.
		float totaltargets = lasthits + earlymiss + latemiss + ignored;
		if(totaltargets <= 0f){
			totaltargets = 1f;
		}
		// Each percentage is truncated: 3 last-hits and 1 early miss out of 4 give 75% and 25%,
		// while 1, 1 and 1 out of 3 show 33% each, totalling 99.
		int lasthitpercent = (int) (100f * ((float) lasthits / totaltargets));
		int earlypercent =  (int) (100f * ((float) earlymiss / totaltargets));
		int latepercent = (int) (100f * ((float) latemiss / totaltargets));
		int ignoredpercent = (int) (100f * ((float) ignored / totaltargets));
		lasthit_count.label.text = "Last-Hits:  " + lasthits + "   =  " + lasthitpercent + "%";
		early_count.label.text = "Early Miss:" + earlymiss + "   =  " + earlypercent  + "%";
		late_count.label.text = "Late Miss:  " + latemiss + "   =  " + latepercent + "%";
		ignore_count.label.text = "Ignored:     " + ignored + "   =  " + ignoredpercent + "%";
	}
	
	/// <summary>
	/// Hides the badge and shows it again 0.05 s later to make it blink; the wait is in scaled
	/// time, and the badge stays hidden if the streak has meanwhile dropped to 1 or less.
	/// </summary>
	private IEnumerator streakPop(){
		streak_container.setEnabled(false);
		yield return new WaitForSeconds(0.05f);
		if(i_killStreak > 1){
			streak_container.setEnabled(true);
		}
	}
	public void Update(){
		// Streak badge logic: while the streak is above 1 the badge is shown and its label tracks
		// the count; on falling to 1 or less the badge is hidden once.
		if(i_killStreak > 1){
			if(!b_onStreak){
				b_onStreak = true;
				streak_container.setEnabled(true);
			}
			if(i_killStreak != i_streakShowing){
				// Blinks only when the streak grows past 2, so reaching 2 just shows the badge and
				// reaching 3 makes it blink; because i_streakShowing keeps its old value, the
				// first change of a new streak that is still below the previous peak updates the
				// label without blinking.
				if(i_killStreak > i_streakShowing && i_killStreak > 2){
					StartCoroutine(streakPop());
				}
				streak_label.label.text = "x" + i_killStreak;
					i_streakShowing = i_killStreak;
			}
		} else {
			// Runs once when a streak ends: plays streak_end_sound through SoundManager and hides
			// the badge.
			if(b_onStreak){
				b_onStreak = false;
				SoundManager.playSound(streak_end_sound);
				streak_container.setEnabled(false);
			}
		}
		if(!b_goldCounted){
			// Closes 3% of the remaining gap each frame, so for end_gold 1000 the label reads 30,
			// then 59, and so on, slowing as it nears the target.
			counted_gold += ((end_gold - counted_gold) * 0.03f);
			gold_count_label.label.text = counted_gold.ToString("F0");
			// Stops once within half a unit, where F0 rounding already shows a whole-number
			// target; a target of zero or less stops after the first step.
			if(end_gold - counted_gold < 0.5f){
				b_goldCounted = true;
			}
		}
	}
	
	
	/// <summary>
	/// Requests up to getLimitScore entries and shows the reply text verbatim in highscores_label,
	/// displaying Loading... while it waits.
	/// </summary>
	IEnumerator GetScore (){
		highscores_label.label.text = "Loading...";
		WWWForm form = new WWWForm();
		form.AddField("limit",getLimitScore);
		WWW www = new WWW( GetHighscoreUrl , form ); 
		// Yielding the WWW object suspends the coroutine until the request completes.
		yield return www; 
		if ( www.text == string.Empty ) {
			print ( "There was an error getting the high score: " + www.error ); 
			highscores_label.label.text = "There was an error getting the high score: " + www.error;
		} else { 
			highscores_label.label.text = www.text;
			print ( www.text );
		} 
			
	}
	
	/// <summary>
	/// Posts the name with end_gold floored to an int; only an exact reply of done counts as
	/// success, which chains into GetScore to refresh the list.
	/// </summary>
	IEnumerator PostScore(string login_name){
		string _login_name = login_name;
		int _gold =Mathf.FloorToInt(end_gold);
		WWWForm form = new WWWForm();
		form.AddField("name",_login_name);
		form.AddField("gold",_gold);
		WWW www = new WWW( PostScoreUrl , form ); 
		yield return www; 
		if ( www.text == "done" ) {
			StartCoroutine("GetScore");
		} else { 
			print ( "There was an error posting the high score: " + www.error ); 
			highscores_label.label.text = "There was an error posting the high score: " + www.error;
		} 
	}
	
	/// <summary>
	/// Returns the component stored by Awake, or null if none has awoken.
	/// </summary>
	public static iGUICode_LHT_MainMenu3 getInstance(){
		return instance;
	}
	
	/// <summary>
	/// The wait is in scaled time, so it lasts the given seconds only at timeScale 1, which the
	/// callers set first; the main menu is hidden just before the scene load starts.
	/// </summary>
	private IEnumerator LoadLevelOnDelay(int level, float delay){
		yield return new WaitForSeconds(delay);
		main_container.setEnabled(false);
		Application.LoadLevel(level);
	}
	
	/// <summary>
	/// Starts the round after scene 1 has loaded: restores normal time, swaps the loading screen
	/// for the HUD and sets b_allowCreeps.
	/// </summary>
	public void play_button_Click(iGUIButton caller) {
		print("play button presses");
		Time.timeScale = 1f;
		play_button.setEnabled(false);
		loading_text.setEnabled(true);
		loading_container.setEnabled(false);
		HUD.setEnabled(true);
		b_allowCreeps = true;
		end_container.setEnabled(false);
	}
	/// <summary>
	/// Re-enables clicks on the black image, shows a random quote on the loading screen and loads
	/// scene 1 after 1.7 s; timeScale is reset first so the delay is not stretched.
	/// </summary>
	public void start_button_Click(iGUIButton caller) {
		print("start button presses");
		black.ignoreClicks = false;
		Time.timeScale = 1f;
		// Random.Range with int bounds excludes the maximum, so the index always lies within the
		// array.
		thequote.label.text = quotes[ UnityEngine.Random.Range (0, quotes.Length)];
		loading_container.setEnabled(true);
		loading_text.setEnabled(true);
		end_container.setEnabled(false);
		StartCoroutine(LoadLevelOnDelay(1, 1.7f));
	}
	/// <summary>
	/// The about and options handlers below each swap the main container with one sub-panel and
	/// back.
	/// </summary>
	public void about_button_Click(iGUIButton caller) {
		print("about button presses");
		main_container.setEnabled(false);
		about_container.setEnabled(true);
	}
	public void main_menu_from_about_button_Click(iGUIButton caller) {
		about_container.setEnabled(false);
		main_container.setEnabled(true);
	}
	public void options_button_Click(iGUIButton caller) {
		print("options button presses");
		main_container.setEnabled(false);
		options_container.setEnabled(true);
	}
	public void main_menu_from_options_button_Click(iGUIButton caller) {
		print("attempting to return to main menu");
		main_container.setEnabled(true);
		options_container.setEnabled(false);
	}
	/// <summary>
	/// Opens the scores panel and starts a fresh fetch, which overwrites the label when it
	/// finishes.
	/// </summary>
	public void highscores_button_Click(iGUIButton caller) {
		print("highscores button presses");
		scores_container.setEnabled(true);
		StartCoroutine("GetScore");
	}
	/// <summary>
	/// Toggles between paused, shown with the pause panel and timeScale 0.01, and running at
	/// timeScale 1.
	/// </summary>
	public void pause_button_Click(iGUIButton caller) {
		if(!b_isPaused){
			pause_container.setEnabled(true);
			Time.timeScale = 0.01f;
			b_isPaused = true;
			print("pausing the game");
		} else {
			pause_container.setEnabled(false);
			Time.timeScale = 1f;
			b_isPaused = false;
			print ("unpausing the game");
		}
		
	}
	/// <summary>
	/// Unpausing first restores timeScale to 1, so the 1.7 s wait in LoadLevelOnDelay is not
	/// stretched by the pause scale.
	/// </summary>
	public void restart_button_Click(iGUIButton caller)
	{
		
		if(b_isPaused){
			pause_container.setEnabled(false);
			Time.timeScale = 1f;
			b_isPaused = false;
		}
		HUD.setEnabled(false);
		
		thequote.label.text = quotes[ UnityEngine.Random.Range (0, quotes.Length)];
		loading_container.setEnabled(true);
		StartCoroutine(LoadLevelOnDelay(1, 1.7f));
		
	}
	/// <summary>
	/// Has effect only while paused, so pressing it while running leaves timeScale untouched.
	/// </summary>
	public void resume_button_Click(iGUIButton caller) {
		print ("unpausing the game");
		if(b_isPaused){
			pause_container.setEnabled(false);
			Time.timeScale = 1f;
			b_isPaused = false;
		}
	}
	/// <summary>
	/// Leaves pause before showing the main menu over the current scene; the HUD is hidden but no
	/// scene is loaded here.
	/// </summary>
	public void main_menu_from_game_button_Click(iGUIButton caller) {
		print("attempting to return to main menu");
		if(b_isPaused){
			pause_container.setEnabled(false);
			Time.timeScale = 1f;
			b_isPaused = false;
		}
		main_container.setEnabled(true);
		HUD.setEnabled(false);
	}
	/// <summary>
	/// Closes both the scores panel and the end screen, since the scores panel can be opened from
	/// either path.
	/// </summary>
	public void main_menu_from_scores_button_Click(iGUIButton caller) {
		scores_container.setEnabled(false);
		end_container.setEnabled(false);
		
	}
	/// <summary>
	/// The string overload of StartCoroutine passes name_area.value as its single argument; the
	/// scores panel opens at once and its label is updated when the post completes.
	/// </summary>
	public void name_submit_button_Click(iGUIButton caller) {
		end_container.setEnabled(false);
		StartCoroutine("PostScore",name_area.value);
		main_container.setEnabled(true);
		scores_container.setEnabled(true);
	}
	/// <summary>
	/// Opens an external store page; the two store buttons differ only in the address they open.
	/// </summary>
	public void google_button_Click(iGUIButton caller) {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
	}
	public void steam_button_Click(iGUIButton caller) {
		Application.OpenURL("http://store.steampowered.com/app/000000/");
	}
}
