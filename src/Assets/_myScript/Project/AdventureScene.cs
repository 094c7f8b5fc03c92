/*
 * Runs a scripted two-character dialogue scene as a list of event objects played in order, one
 * Step per frame. BuildScript fills the list, Initialize finds the scene objects, sets up the
 * controllers and enters the start state, and Step then calls ProcessEvents, the controllers and
 * the scene's own state machine in that order. ProcessEvents runs entries back to back in one call
 * and stops at each entry in CategoryEvent, reading that entry owner's state and result on later
 * calls before moving on. The scene state only drives the screen fade: it fades out at start,
 * runs, and fades back in after the End event. Render pushes fade, cursor and actor transforms to
 * the objects separately from Step.
 */
using UnityEngine;
using System.Collections.Generic;

using System;

namespace myGame
{
	/// <summary>
	/// Scene states go Start to Running when the first fade finishes, Running to End only through
	/// the End event, and End to Idle when the closing fade finishes; Idle then stays put.
	/// </summary>
	class AdventureScene : StateBase
	{
		
		/// <summary>
		/// Values passed to setSt and switched on in Step; StateIdle is also where the scene rests
		/// after the closing fade.
		/// </summary>
		public const int StateIdle = 0;
		public const int StateStart = 1;
		public const int StateRunning = 2;
		public const int StateEnd = 3;
		
		/// <summary>
		/// Moved and aimed by the Label, Goto and Assign events; both this and cameraTargets are
		/// found by name in Initialize and are null before it runs.
		/// </summary>
		private GameObject mainCamera;
		/// <summary>
		/// Parent object whose children, looked up by name, give the positions and look-at points
		/// for camera events.
		/// </summary>
		private GameObject cameraTargets;
		
		/// <summary>
		/// Fade overlay driven by the scene states: shown at Initialize, faded out during
		/// StateStart and faded back in during StateEnd.
		/// </summary>
		private FadeScreen fade = new FadeScreen();
		/// <summary>
		/// Passed into each TextEvent; ProcessEvents casts text events' Owner back to this type to
		/// show their lines.
		/// </summary>
		private TextWindowController textWindow = new TextWindowController();
		private SelectController select = new SelectController();
		private CharacterActor akaActor = new CharacterActor();
		private CharacterActor aoActor = new CharacterActor();
		/// <summary>
		/// Passed into each WaitEvent, started by ProcessEvents and counted down by the UpdateState
		/// call in Step.
		/// </summary>
		private WaitController wait = new WaitController();
		/// <summary>
		/// Main script built by BuildScript; Initialize makes it the first list played.
		/// </summary>
		private List<EventBase> events = new List<EventBase>();
		/// <summary>
		/// List being played now; Branch and Call events swap it for a nested list and play that
		/// from its start.
		/// </summary>
		private List<EventBase> currentEvents;
		/// <summary>
		/// Position in currentEvents; -1 means nothing has started, so the first ProcessEvents
		/// skips the owner check and begins at 0. A value at or past Count means the list is done.
		/// </summary>
		private int eventIndex = -1;
		/// <summary>
		/// Result read from the owner of the last finished event; Branch events use 1, 2 and 3 to
		/// pick their then, else or default list.
		/// </summary>
		private int lastResult;
		
		public AdventureScene()
		{
		}
		
		/// <summary>
		/// Rebuilds the main script. Clearing first means a second call replaces the list rather
		/// than appending another copy.
		/// </summary>
		private void BuildScript()
		{
			events.Clear();
			
			// Places and aims the camera by two child names under TargetCamera before any text is
			// shown.
			events.Add(new AssignEvent("tukueAll", "defPos"));
			// Holds the script for 60 frames of the wait controller before the window appears;
			// with Step called once a frame at 60 fps that is about one second.
			events.Add(new WaitEvent(this.wait, 60));
			
			// Shows the text window; the SwitchEvent(false) near the end hides it again.
			events.Add(new SwitchEvent(true));
			
			// Each TextEvent carries a speaker label and one line; a \n inside a line is passed to
			// the window with the rest of the text.
			events.Add(new TextEvent(this.textWindow, "【あか】", "お？"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "あら？"));
			
			
			// Camera cuts sit between lines, so the view changes before the next line is shown.
			events.Add(new AssignEvent("akaPos", "stAkaPos"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "ああ、どーも、えーと、はじめまして、"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "「あか」です。"));
			
			events.Add(new AssignEvent("aoPos", "stAoPos"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "「あお」です。\nよろしく。"));
			
			events.Add(new AssignEvent("tukueAll", "defPos"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "で？君、ゲームが作りたいんだって？"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "俺はゲームをやるのは好きだが、作るのは大っ嫌いだ"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "なんてこというの\nやる気満々でダウンロードしてくれた人に失礼じゃない"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "だいたいこれ作った奴だってゲームなんて数えるほどしか作ったことねーぞ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "そもそも人に教えるほど価値のある知識もってるのか？\nこの作者は、ゲーム会社を２年半で辞めてるんだぞ"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "うう、悲しいけど本当のことみたいです"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "ケッ、クズが"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "毎日終電帰りで終りの３ヶ月で\n月に１度徹夜作業があったところで根をあげたみたいです"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "たった３回の徹夜でダウンか"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "しかも、プロジェクトの途中で逃げたため\n実質完成させた商品は一本もないとのこと"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "筋金入りのクズだな"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "まあ、一応ゲーム会社に作品出して\n就職したところまでは行ったんだから"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "少なくともこいつを越えなきゃ\nゲームは作れないって基準にはなるかもしんねーな"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "そ、そうですよ、前向きにいきましょう！"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "まず・・・この商品は何をしてくれるのかね？"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "この体験版でやってることをチュートリアル形式で作成できます"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "こないだその形式で失敗してただろ・・・Ｃ＃のゲームで"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "あれはゲームがショボイからソースなんて見たいと思わなかった\nという意見があったので"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "今回はゲームエンジンUnityを使って派手にするということです"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "派手にしたらしたで初心者がソースなんて読めるのか？"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "まあ、その辺は思い知るかもっと簡単なゲームのサンプルが見たい\nという方向へ行くんじゃないでしょうか？"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "そこでＣ＃のゲームのチュートリアルも売っちゃうという作戦ですよ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "そこまで考えるかなぁ？"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "考えますよ！"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "まあ、いいけど・・・\nなかなかその辺の価値を伝えるのって難しいよなぁ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "Ｃ＃のアクションゲームもあんなしょっぱい出来だけど作ってみると\n実は結構色々知ってないと作れないってわかったら\nみんなゲーム作るのなんてやめちゃうんじゃないだろか？"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "・・・まあ、それはそれでいいか・・・"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "なんてこというんですか！絶対大丈夫！なんとかしてみせます！\nっていうんですよこういうときは！"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "えー・・・"));
			
			// Character 2 selects aoActor in ProcessEvents, so this sets that actor's state to
			// stKatu before the next line.
			events.Add(new JumpEvent(2,CharacterActor.stKatu));
			events.Add(new TextEvent(this.textWindow, "【あお】", "なんだ！貴様！文句あるのか！"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "・・・いえ"));
			
			events.Add(new TextEvent(this.textWindow, "【あか】", "まあ、この体験版でやってることってなんじゃらホイ？"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "えーと、例えばいまの２人のやりとりのシーンとか、"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "アドベンチャーゲームの基本部分などの作り方を学べます"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "ちなみに言語はC#で、unityで作成しております。"));
			
			events.Add(new TextEvent(this.textWindow, "【あか】", "これでゲームの作り方は完璧だな・・・\nって本当にこんなところみんながわからない部分なんだろか？"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "いままでいっしょにゲームを作ってくれるような教材って\nなかなかないからきっと需要はあると思います！"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "いや！ありますよ！"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "そーかなー？もうちょっと市場調査的なことを\nやったほうがよかったんじゃないか？"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "各地のゲーム製作関連の掲示板で\n「何がほしい？」って聞きまわるアレですか？"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "初心者自身何が必要なのかわかってない上に"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "実際目にしたところで「必要」なのと「ほしい」のは\n別だということを作者は学習したようです"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "あー、それはあるなー"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "初心者だから派手に加算エフェクトがはじけまくってるのとか\n見た目派手なのに食いつきやすいのかもな"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "それかやたらと萎縮してしまって自分には３Ｄなんてできない！って"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "勝手に壁を作って２Dばかりに固執してしまう初心者も多いですね"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "前者は見込みはあるが、後者は最悪の遠回りだ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "実は２Ｄゲームを作るにしても３Ｄの知識はあったほうがいい！\nっていうかないと作りにくい"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "まあ、１画面で完結してるようなゲームなら問題ないが・・・"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "そればっかり作るわけにもいかないですし"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "というわけで３Dゲームを作るんだ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "２Dゲー作成知識で作ってるときよりずっといいぞ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "別に無理にZ軸を入れろって言ってるわけじゃない"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "内部の世界はXYでもいいぞ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "むしろ、ゲーム部分にZを絡ませると\nとてつもない作成難易度になったりするからオススメできない"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "現に前に作ったアクションゲームは\nZはあるもののジャンプなんてしたって意味ないですしね"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "表示でちょいっとZを使うだけで\nずいぶんいろんなことが理解できるようになるわけよ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "そんなわけで一度でも３Dゲームの作成を体験するんだ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "なので将来的に俺は２Ｄゲームしか作らないって人にも\n３Ｄゲーム作ってみてもらいたいんだよね"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "まあ、それはそうとして・・・話を元に戻すとつまり"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "unityで画面を派手にしてたくさん売っちゃおう作戦なわけだな"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "派手な上に役にも立つという一口で２度おいしい入門書として\n信者（？）を増やすわけですよ"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "さらにunityは今話題のiphoneやらAndroid上でも動くらしいですよ\n（作者はやり方よく知らないけど）"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "作者そういう流行りモノに疎いからなぁ・・・だから金儲け下手糞なんじゃね？"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "AndroidよりPSPがほしいとか技術者として死んでるからなぁ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "ところでunity使って派手にできるのか？"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "派手つってもアニメーションモデルをたくさんだして\n加算アルファで描画するだけしか考えてないだろ？"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "それでたしかに派手にはなりますね～"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "そんなんでいいのか？っつかそんなのわからないかなぁ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "ま、でも、最近はそんなに派手なゲームは売れていないんだぜ"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "そうですね。ソーシャルゲームとか人気みたいですね。"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "でもあれ、ゲームがって話じゃないよなぁ・・・明らかにコレクション系"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "アイデンティティを物欲にしか向けられない不出来な糞ガキのハマる商売ですね"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "作者だって、ビッ○リ○ンシールとかカード○スにハマって\nアホほど金とられたくせにえらそうなこと書いてやがります。"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "時代は変わってもみんな好きなんだねー"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "ねー"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "ゲームは単に時間がないのと嫌がらせみたいな難易度のゲームが増えたから"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "みんな離れていちゃっただけだと思うな"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "なんかやたらと派手派手になっちゃって\n自分にもいつか作れそうって気がしないですもんね"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "うん、ゲームがオタクからやたらと遠くなっちゃった感じはあるね"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "見た目はな！"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "実はゲーム製作に関しては実は近くなってすらいると考えられる！"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "ちょっと前まではゲーム製作に人生捧げたぐらいの時間とお金をつぎ込まないと"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "ゲームなんて作れなかったが"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "いまは一般の人間でもゲームを作ることも可能！"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "unityなどゲームエンジンが普及してきたからですね"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "具体的にどの部分が作れなかったんですかね？"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "間違いなくスキンメッシュ・シェーダ部分だな"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "人間や動物などのモデルを出そうとしたときに関節の曲げ伸ばしが表現できなくて"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "とてもしょっぱく見えてしまう"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "しかも、モデルにつけるマテリアルごとにスキンメッシュのコードを書かなくてはならず"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "とても一般人が土日にちょろっと作業してできる作業量を明らかに超えていた"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "別に無駄に派手にしたいわけじゃないぞ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "加算ブレンド、加重平均ブレンドをちょろっとかけるだけでもこれで２種類必要だ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "会社でならライブラリ部隊の作業が１～２週間増えるだけだろうが"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "一般人に１日８時間ｘ１０日間とか暇なぞ絶対にない"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "面倒なら３Dなんて止めたらいいのにとかお考えのあなた"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "それは違う"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "２Dだとキャラにとらせたいすべてのパターン・アングルの絵を作成しなくてはならない"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "２Dはデザイナが結構苦労してると思う"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "まあ、プロが仕事でやる分には違いはないかもしんないけど・・・"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "テキトーにそれなりの見た目で作るには３Dがいいよって話ですね"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "まあ、そう。ガッツリ作るなら好きにしろってレベルの話"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "だが！われわれには時間がない！"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "普段、仕事や学校などが終わった後でゲーム製作をする以上"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "失敗は許されない！"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "そんなぁ・・・趣味でやるには好きなことすればいいんじゃ・・・"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "馬鹿が！そんな根性では画面に表示すらできんわ！"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "やってみればわかるが個人で作ったゲームを世に出したいと考えるなら"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "手戻りは許されない・・・（主に時間的に）"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "目的を見据えて・・・表現したい最低限のことだけを表現して世に出す！"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "まず、表現したいものを１つだけ決めて"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "それを表現する最小の手数を考える"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "そんで作る"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "派手にする仕組みとかそういうのは一切考えるな！"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "大抵、完成しなくなりますよね"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "そうだ、絶対やってはいかん"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "エフェクトエンジンなんて邪魔だ、思いついても死んでも作るな"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "その類のものは作っても９５％の機能はまったく使わん"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "今回のアドベンチャーゲームも必要な最小の機能のみ盛り込んだ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "肉付けをするにしてもまず自分が表現したいものができてから派手にしたらいい"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "それまでは余計なことは一切やるな"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "仮にやるとしたら"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "まず、目標をもって計画を立てろ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "そして、自分がやろうとしたことが成功だったのか？失敗だったのか？"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "必ず誰が見ても判別可能な結論をつけられる条件をはじめに用意しろ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "具体的にだ、この機能の作成に１週間かけて完成しなかったら"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "この機能を作成しようと試みたのは失敗だったと！"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "～やってみたけど成功？失敗？を誰も判断できないような作業だけはするな"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "自分のやってることにいいわけばっかり探すようになるクズに速攻で成り果ててしまう"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "どんなに頑張っても「役に立たないことはまったく役に立たん！」と"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "胸を張って言える人間になろう！"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "そうしないとPGはまったく意味のないことを何十年も気づかずにやり続けてしまう"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "という恐ろしい職業だからだ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "コンピューターは文句を言わないというのは割とリアルに厳しい現実なのだよ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "目標はゲーム製作なのにシステムばっかり構築してて\nなんのゲームも作れていない奴は"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "辛いようだが、早々に自分のやってることに結論を出せ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "これは気をつけていてもだれでも何回でもやってしまうことだ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "気づかせてくれる友人や先達がいれば間違いに気づくタイミングもあるだろう"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "だが、まわりにそんな人間がいない場合は一生PGとして成長することはない"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "目標達成に関係ないことを延々とやり続けてしまう"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "自分のやってることがまったく意味がないという結論をつけるのはつらいぞ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "だが、そうしないと人間として成長しない！PGとして成長しない！"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "そしてゲームも完成しない"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "ゲームを完成させるには強い意志が必要だ"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "おお、語りますな・・・"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "ああ、作者の１０年ぐらいは無駄なことの繰り返しだ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "せめてこれからはじめる人はできるだけ無駄なことをしてほしくない！"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "無駄なことが実力になる・・・こともあるかもしれんが無駄はやっぱり無駄だよ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "できるだけしないほうがいいと思う！"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "そして作り上げてほしい！"));
			
			// Character 1 selects akaActor; the same stKatu state as earlier, now on the other
			// actor.
			events.Add(new JumpEvent(1, CharacterActor.stKatu));
			events.Add(new TextEvent(this.textWindow, "【あか】", "最高の３Dエロゲを"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "エロゲかよ・・・"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "そうだ！作者はプログラムは書けるがまったく絵心がない"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "つーか、自分で描いた絵なんかでハァハァしてる奴がこの世にいるとは思えん"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "「きっと描く側はそれほど楽しくない！」と思われる"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "また、適当なことを・・・"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "いや、あんなもん仕事だからできるんだぞきっと"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "作者も趣味はPGだけど設計自体はもう脳みそにあるんだから"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "面倒臭いだけだこんなもんって言いきってたぞ"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "ゲーム製作入門でなんてこというんですか・・・"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "つーか、ツマンネーなら趣味やめればいいじゃないですか・・・"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "ゲーム製作楽しいぞう♪って言いましょうよ・・・"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "やだよー、こんなもんツマラナイもんねー"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "おもしろいとか言ってる奴つれてこいよ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "２～３回ぶん殴れば本当のこと言い出すって"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "しかしだ、超ツマラナイのに止められない中毒性があるのだよゲーム製作には"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "おお、それですよ、みんなが期待してるというか、体験版に求められている内容は！"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "別に新しいゲームを作るとかそういうのまったくおもしろくないって言ってるな作者は"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "・・・ゲーム会社時代に言ったらクビにされそうですね"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "ま、それもあってゲーム会社辞めちゃったんだよね、"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "一番の理由は残業と残尿感だって言ってたけど"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "（残尿感？）"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "ずっと残業してると体おかしくなって気になるんだよ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "もうべつにプログラム組めれば、ゲームでもツールでもなんでもいいね"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "ま、人によって感覚は違うんだろうけど"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "ゲームでもツールでも作る楽しさのベクトルはまったく同じだと思うんだよ"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "既存のゲームのシステムを自分なりこうまとめて作りあげていくのとかおもしろいね"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "ぶっちゃけ書籍に載ってるコードを写していくだけでも作者は楽しいって"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "クリエイティブな人ではないんですね"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "まあ、人それぞれなんだと思うけど"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "自分なりの楽しさを見つけてほしい"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "ちなみにこのアドベンチャーゲームの作り方を学ぶと何ができるようになるかというと"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "みたまんまだとキャラ２人で対談するものしか作れないとか思っちゃいますかね？"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "その可能性は高いな"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "キャラのアニメーション、カメラワーク、テキスト表示、これだけできれば"));
			events.Add(new TextEvent(this.textWindow, "【あお】", "根性次第でいろいろなものが作れてしまいますね"));
			events.Add(new TextEvent(this.textWindow, "【あか】", "たとえばこんなのも"));
			
			
			// Hides the text window before the End event, so the closing fade begins with no
			// window on screen.
			events.Add(new SwitchEvent(false));
			
			// Last entry: ProcessEvents switches the scene to StateEnd here and stops reading the
			// list.
			events.Add(new EndEvent());
			
			
		}
		
		/// <summary>
		/// Must run before Step or Render, once the scene objects exist: each GameObject.Find here
		/// needs an active object with that exact name, and the actor lines read transform from the
		/// found objects directly. Ends with the script loaded and the scene in StateStart.
		/// </summary>
		public void Initialize()
		{
			fade.Setup(GameObject.Find("FadeObj"));
			// Starts the overlay shown, so the scene opens covered and StateStart reveals it by
			// fading out with duration 30.
			fade.BeginFade(FadeScreen.StateShown,30);
			
			mainCamera = GameObject.Find("Main Camera");
			cameraTargets = GameObject.Find("TargetCamera");
			
			textWindow.Initialize();
			select.Initialize();
			// Stops the wait controller so it starts idle, before the first Wait event starts it.
			wait.Stop();
			
			//キャラ初期化
			GameObject akaObj = GameObject.Find("AkaObj");
			
			// Each actor keeps its placed position; the two direction vectors, (-1,0,1) and
			// (1,0,1), differ only in the sign of X.
			akaActor.Initialize(akaObj,akaObj.transform.position,new Vector3(-1,0,1));
			
			GameObject aooObj = GameObject.Find("AooObj");
			
			aoActor.Initialize(aooObj,aooObj.transform.position,new Vector3(1,0,1));
			
			
			BuildScript();
			// currentEvents points at the same list object, so a later BuildScript call changes
			// what is played.
			currentEvents = events;
			
			// Step's state switch starts the opening fade-out on its next call.
			this.setSt(StateStart);
		}
		
		/// <summary>
		/// Advances the script by as many entries as possible in one call. It returns early when
		/// the list is finished or the current entry's owner is still in stMove; otherwise it
		/// stores the owner's result, moves the index on, and loops until it has started an entry
		/// whose Category is CategoryEvent.
		/// </summary>
		private void ProcessEvents(KeyInput input)
		{
			
			// Finished lists, and the 999999 set by the End event, stop all further processing
			// here.
			if(eventIndex >= this.currentEvents.Count){
				return;
			}
			
			if(eventIndex >= 0){
				EventBase current = this.currentEvents[eventIndex];
				// An owner still in stMove means the entry is still playing, so the index stays
				// put and this call does nothing.
				if(current.Owner.getSt() == EventStateBase.stMove){
					return;
				}
				
				// Stored before advancing, so a Branch placed right after a choice sees that
				// choice's result.
				this.lastResult = current.Owner.Result;
				
			}
			
			this.eventIndex++;
			
			
			// Example: for Assign, Wait, Text, where only Wait is in CategoryEvent, one call runs
			// the Assign and starts the Wait, then stops; the Text starts on the first call after
			// the wait leaves stMove.
			while(eventIndex<this.currentEvents.Count){
				
				
				EventBase current = this.currentEvents[eventIndex];
				switch(current.Code)
				{
				// The owner is cast to TextWindowController, so a text event must be built with
				// one.
				case EventBase.CodeText:{
						TextEvent textEvent = (TextEvent)current;
						TextWindowController window = (TextWindowController)current.Owner;
						window.ShowMessage(textEvent.Speaker,textEvent.Text);
					}break;
				case EventBase.CodeChoice:{
						ChoiceEvent choiceEvent = (ChoiceEvent)current;
						SelectController selector = (SelectController)current.Owner;
						// Shows the option count and message; the pick comes back as lastResult
						// once this entry's owner leaves stMove.
						selector.ShowOptions(choiceEvent.OptionCount,choiceEvent.Message);
					}break;
				case EventBase.CodeJump:{
						JumpEvent jumpEvent = (JumpEvent)current;
						// Only 1 and 2 are mapped, to akaActor and aoActor; any other number
						// changes no actor.
						switch(jumpEvent.Character)
						{
						case 1:{
								akaActor.setSt(jumpEvent.State);
							}break;
						case 2:{
								aoActor.setSt(jumpEvent.State);
							}break;
						}
					}break;
				case EventBase.CodeWait:
					{
						WaitEvent waitEvent = (WaitEvent)current;
						// Frame count comes from the event; Step's wait.UpdateState call counts it
						// down.
						wait.StartWait(waitEvent.Frames);
					}break;
					
				case EventBase.CodeBranch:
					{
						BranchEvent branchEvent = (BranchEvent)current;
						
						// Example: a choice ending with result 2 makes the next Branch play
						// ElseCommands.
						switch(this.lastResult)
						{
						case 1:
							this.currentEvents = branchEvent.ThenCommands;
							break;
						case 2:
							this.currentEvents = branchEvent.ElseCommands;
							break;
						case 3:
							this.currentEvents = branchEvent.DefaultCommands;
							break;
						}
						// Set to -1 so that, when the increment at the end of the loop runs, the
						// new list starts at 0 in this same call.
						eventIndex =-1;
						
					}break;
					
				case EventBase.CodeCall:
					{
						CallEvent callEvent = (CallEvent)current;
						currentEvents = callEvent.Commands;
						// Same reset as a branch: the called list replaces currentEvents and play
						// goes on from its first entry.
						eventIndex =-1;
						
					}break;
				case EventBase.CodeLabel:{
						LabelEvent labelEvent = (LabelEvent)current;
						// The name must match a child of TargetCamera; FindChild returns null
						// otherwise and reading gameObject then throws.
						GameObject target = cameraTargets.transform.FindChild(labelEvent.TargetName).gameObject;
						
						// Only the rotation changes; the camera stays where it is.
						mainCamera.transform.LookAt(target.transform.position);
						
					}break;
				case EventBase.CodeGoto:{
						GotoEvent gotoEvent = (GotoEvent)current;
						GameObject target = cameraTargets.transform.FindChild(gotoEvent.PositionName).gameObject;
						
						// Only the position changes; the camera keeps its current rotation.
						mainCamera.transform.position = target.transform.position;
					}break;
				case EventBase.CodeAssign:
					{
						AssignEvent assignEvent = (AssignEvent)current;
						// Position is set before LookAt, so the aim is computed from the new
						// position.
						GameObject target = cameraTargets.transform.FindChild(assignEvent.PositionName).gameObject;
						mainCamera.transform.position = target.transform.position;
						
						GameObject target2 = cameraTargets.transform.FindChild(assignEvent.TargetName).gameObject;
						mainCamera.transform.LookAt(target2.transform.position);
					}break;
				case EventBase.CodeSwitch:
					{
						SwitchEvent switchEvent = (SwitchEvent)current;
						// Enabled true shows the window and false hides it.
						textWindow.SetVisible(switchEvent.Enabled);
						
					}break;
					
				case EventBase.CodeEnd:
					{
						// UpdateEnd is called at once, so the fade-in starts in this call rather
						// than waiting for Step's state switch.
						setSt(StateEnd);
						//強制終了
						UpdateEnd();
						// Moves the index past any list so the first check in later calls returns
						// at once; the return also skips the category check and increment.
						eventIndex = 999999;
						return;
						
					}
					
					
					
				default:break;
				}
				
				// CategoryEvent entries stop the loop and wait for their owner; any other category
				// goes on to the next entry in the same call.
				if(current.Category == EventBase.CategoryEvent){
					break;
				}
				eventIndex++;
				
			}
		}
		
		/// <summary>
		/// One frame of the scene. The script runs first, so anything it starts, such as a new
		/// message or wait, is updated by its controller in the same Step; the scene state is
		/// handled last, after both actors.
		/// </summary>
		public void Step(KeyInput input){
			
			ProcessEvents(input);
			
			fade.UpdateFade();
			textWindow.UpdateWithInput(input);
			select.UpdateWithInput(input);
			wait.UpdateState();
			
			
			akaActor.UpdateState();
			aoActor.UpdateState();
			
			// After the End event, this runs UpdateEnd again in the same Step, now past sub-state
			// 0 and polling the fade.
			switch (this.getSt()) {
			case StateIdle:{
					this.UpdateIdle();
				}break;
			case StateStart:{
					this.UpdateStart();
				}break;
			case StateRunning:{
					this.UpdateRunning();
				}break;
			case StateEnd:{
					this.UpdateEnd();
				}break;
				
				
			default:break;
			}
			
		}
		
		/// <summary>
		/// Applies the fade, selection cursor and actor transforms worked out during Step to their
		/// objects.
		/// </summary>
		public void Render(){
			
			fade.ApplyFade();
			select.ApplyCursorPosition();
			
			akaActor.UpdateTransform();
			aoActor.UpdateTransform();
			
		}
		
		/// <summary>
		/// Sub-state 0 moves to 1 and stays there; Idle has no further transition.
		/// </summary>
		private void UpdateIdle(){
			if(mStSub == 0){
				this.nextStSub();
			}else if(mStSub == 1){
				
			}
		}
		/// <summary>
		/// Sub-state 0 starts the fade-out once; sub-state 1 polls until the overlay reports
		/// StateHidden, then enters StateRunning.
		/// </summary>
		private void UpdateStart(){
			if(mStSub == 0){
				fade.BeginFade(FadeScreen.StateFadingOut,30);
				this.nextStSub();
			}else if(mStSub == 1){
				if(fade.getSt() == FadeScreen.StateHidden){
					this.setSt(AdventureScene.StateRunning);
					// Called at once so Running's first sub-step runs in this Step rather than the
					// next.
					this.UpdateRunning();
				}
				
			}
		}
		/// <summary>
		/// Running only moves from sub-state 0 to 1; the script itself is advanced by ProcessEvents
		/// in every state.
		/// </summary>
		private void UpdateRunning(){
			if(mStSub == 0){
				this.nextStSub();
			}else if(mStSub == 1){
				
			}
		}
		/// <summary>
		/// Mirrors UpdateStart: fade back in, then go to StateIdle once the overlay reports
		/// StateShown.
		/// </summary>
		private void UpdateEnd(){
			if(mStSub == 0){
				fade.BeginFade(FadeScreen.StateFadingIn,30);
				this.nextStSub();
			}else if(mStSub == 1){
				if(fade.getSt() == FadeScreen.StateShown){
					this.setSt(AdventureScene.StateIdle);
					this.UpdateIdle();
				}
				
			}
		}
		
	}
	
	
	
}
