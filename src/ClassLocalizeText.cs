/*
 * Turns a UI Text's authored string into a display string for the device language when the object
 * starts, and can swap in a different font for Portuguese. Start reads the text already in the
 * Text component, passes it to the static GetText as the lookup key, and writes the result back,
 * so the English text typed in the scene doubles as the key. GetText first checks a global no-text
 * flag in ClassFlags. It then picks one block by Application.systemLanguage, runs that block's
 * exact-match checks, and returns an unmatched key unchanged. Other code can call GetText directly
 * without an instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Each localized label carries one instance. It does its work once in Start and keeps no state
/// afterwards, so a later change of label text or language is not translated again unless GetText
/// is called again.
/// </summary>
public class ClassLocalizeText : MonoBehaviour {
	/// <summary>
	/// Target label; it may be left empty in the Inspector, and Start then uses a Text on the same
	/// GameObject. Its text at start-up is the lookup key, so it must match a key in GetText
	/// character for character, including case, punctuation and line breaks.
	/// </summary>
	public Text textField;
	/// <summary>
	/// Takes effect only when the system language is Portuguese; for every other language the font
	/// fields below are ignored.
	/// </summary>
	public bool isChangeFont;
	/// <summary>
	/// Passed to Resources.Load, so the font asset must sit under a Resources folder and be
	/// reachable by this exact name, given without a file extension.
	/// </summary>
	public string nameFontChange = "coolvetica";
	/// <summary>
	/// Written to both fontSize and resizeTextMaxSize. With Best Fit enabled, the label can shrink
	/// below this size but never grow above it.
	/// </summary>
	public int sizeFontChanged = 40;
	/// <summary>
	/// Runs once, before the component's first frame update. Whatever the label holds at that
	/// moment is what gets looked up, including text assigned by other scripts in their Awake.
	/// </summary>
	void Start () {
		// Unity's overloaded == treats both an empty Inspector slot and a destroyed object as
		// null, so either case falls through to the lookup on this GameObject.
		if (textField == null) {
			// GetComponent returns null when the GameObject has no Text. In that case the next
			// line throws a NullReferenceException and the rest of Start is skipped.
			textField=GetComponent<Text>();
		}
		// The current text is the key and the result replaces it. Example: with the system
		// language set to Spanish and the label reading "Loading...", GetText returns
		// "Cargando..." and the label shows that. A label reading "Loading" without the dots
		// matches nothing and keeps its text. While ClassFlags.IsNoText is true, the label becomes
		// empty.
		textField.text = GetText(textField.text);
		// The font swap comes after the text is replaced and needs both conditions. With
		// isChangeFont false, the label keeps its original font and size even in Portuguese.
		if (Application.systemLanguage==SystemLanguage.Portuguese && isChangeFont) {
			// The font is loaded by name each time a label with the flag set starts.
			// Resources.Load returns null when no Font asset of that name exists under a Resources
			// folder.
			Font newFont=Resources.Load<Font>(nameFontChange);
			textField.font=newFont;
			textField.fontSize=sizeFontChanged;
			textField.resizeTextMaxSize=sizeFontChanged;
		}
	}
		
	/// <summary>
	/// Static lookup from an English source string to the display string for the device language.
	/// Matching uses C# string equality, which is ordinal and case-sensitive, so "Loading..." and
	/// "loading..." are different keys. A key that no check recognises comes back unchanged. A null
	/// key also comes back as null, because comparing null with a literal is simply false. Exactly
	/// one path runs per call: one language block or the fallback at the end.
	/// </summary>
	public static string GetText(string key){
		// The flag is read on every call. While it is true, every key, known or not, yields an
		// empty string and all the language checks are skipped.
		if (ClassFlags.IsNoText) {
			return "";
		} else {
			// Within each block the checks are separate if statements, not an else-if chain. All
			// of them run, and a value produced by one check is compared against every later key.
			// As written, no result equals a later key, so each key is translated at most once. A
			// new result that matched a later key would be translated a second time, so results
			// must stay distinct from the keys that follow.
			if(Application.systemLanguage==SystemLanguage.English){
				// Most English entries map a key to itself, which has the same effect as an
				// unmatched key. Only the entries whose output differs from the key change what
				// English players see.
				if (key=="Regular") {key ="Regular";}
				if (key=="Vikings") {key ="Vikings";}
				if (key=="Kings") {key ="Kings";}
				if (key=="Ninjas") {key ="Ninjas";}
				if (key=="Pirates") {key ="Pirates";}
				if (key=="Hipsters") {key ="Hipsters";}
				if (key=="Christmas") {key ="Christmas";}
				if (key=="Winter") {key ="Winter";}
				// Ellipses are three separate dots in both the key and the English result, so the
				// authored label must use three periods, not a single ellipsis character.
				if (key=="Connecting...") {key="Connecting...";}
				if (key=="Ball Lightning") {key="Ball Lightning";}
				if (key=="SWARM") {key="SWARM";}
				if (key=="EPIDEMIC") {key="EPIDEMIC";}
				if (key=="FLOOD") {key="FLOOD";}
				if (key=="LANDSLIDE") {key="LANDSLIDE";}
				if (key=="EARTHQUAKE") {key="EARTHQUAKE";}
				if (key=="WIND") {key="WIND";}
				if (key=="FIRE") {key="FIRE";}
				// Here the English output differs from the key: a label authored as "EXCELLENT!"
				// shows "EGGCELLENT!" on English devices and, through the fallback at the end, on
				// every language without its own block. The French block keeps "EXCELLENT!"
				// unchanged.
				if (key=="EXCELLENT!") {key="EGGCELLENT!";}
				if (key=="HAVING FAN?") {key="HAVING FAN?";}
				if (key=="PLAY THE SEQUEL") {key="PLAY THE SEQUEL";}

				// This key starts with a lowercase letter, unlike its neighbours. Because matching
				// is case-sensitive, "Processing..." would not match it.
				if (key=="processing...") {key ="processing...";}
				if (key=="Connection Failed") {key ="Connection Failed";}
				if (key=="Achievements") {key ="Achievements";}
				if (key=="Leaderboard") {key ="Leaderboard";}
				if (key=="Sign Out") {key ="Sign Out";}
				if (key=="Data Protection Consent") {key ="Data Protection Consent";}
				if (key=="Buy a version without ADS") {key ="Buy a version without ADS";}
				if (key=="YES, I AGREE") {key ="YES, I AGREE";}

				if (key=="NEXT LEVEL") {key ="NEXT LEVEL";}
				// The "\n" in these keys is a real newline character. The label text in the scene
				// must break across lines at exactly the same places for the key to match, so "Not
				// enough money" typed on one line matches nothing.
				if (key=="Not enough\nmoney") {key ="Not enough\nmoney";}
				if (key=="Confirm you\npurchase") {key ="Confirm you\npurchase";}
				// In a C# string, \' and ' produce the same apostrophe. The key is therefore the
				// three lines "If you stuck", "on a level" and "USE 'NEXT LEVEL'" joined by
				// newlines.
				if (key=="If you stuck\non a level\nUSE \'NEXT LEVEL\'") {key ="If you stuck\non a level\nUSE \'NEXT LEVEL\'";}

				// GDPR
				if (key=="We care about your privacy and data security. We keep this app free by showing ads.") {key ="We care about your privacy and data security. We keep this app free by showing ads.";}
				// The consent strings are matched like any other key. The caller must pass the
				// whole sentence exactly, including its final question mark, full stop or colon.
				if (key=="Can we continue to use your data to tailor ads for you?") {key ="Can we continue to use your data to tailor ads for you?";}
				if (key=="Our partners will collect data and use a unique identifier on your device to show you ads.") {key ="Our partners will collect data and use a unique identifier on your device to show you ads.";}
				if (key=="Learn how our partners collect and use data:") {key ="Learn how our partners collect and use data:";}

				if (key=="Life is good") {key ="Life is good";}
				// The English output is not identical to the key: "Hmm, the dinosaurs are
				// multiplying" gains a trailing "...". The authored label must therefore omit the
				// dots, or it will match nothing in any language.
				if (key=="Hmm, the dinosaurs are multiplying") {key ="Hmm, the dinosaurs are multiplying...";}
				if (key=="Wow, lot of them!") {key ="Wow, lot of them!";}
				if (key=="STOP!!!") {key ="STOP!!!";}
				// The key and the English output use different wording. Only the exact key string
				// on the left matches, so a label authored with the output wording stays
				// untranslated in every other language.
				if (key=="Note: after egg is smashed, bees choose the nearest egg to attack") {key ="Note: after an egg was smashed, bees choose nearest egg to attack";}
				if (key=="Hint: Click on flood button again to stop the disaster") {key ="Hint: Click on flood button again to stop the disaster";}

				if (key=="Loading...") {key ="Loading...";}
				if (key=="NEW LEVELS AND DISASTERS") {key ="NEW LEVELS AND DISASTERS";}
				if (key=="COMING SOON!") {key ="COMING SOON!";}
				if (key=="Next Levels") {key ="Next Levels";}
				if (key=="Previous Levels") {key ="Previous Levels";}
				// A short key standing for a full sentence: every block, the fallback included,
				// expands "Check out funny game" into a longer line. The key text itself is
				// therefore never displayed.
				if (key=="Check out funny game") {key ="Check out this a brain-busting game! Use disasters and smash evil eggs!";}
				// Returns either the mapped string or, for an unknown key, the input unchanged.
				// The early return keeps the later language blocks and the fallback from running.
				return key;
			}
			// 日本
			if(Application.systemLanguage==SystemLanguage.Japanese){
				if (key=="Regular") 	{key ="普通";}
				if (key=="Vikings") 	{key ="バイキング";}
				if (key=="Kings") 	{key ="王様";}
				if (key=="Ninjas") 	{key ="忍者";}
				if (key=="Pirates") 	{key ="海賊";}
				if (key=="Hipsters") 	{key ="派手";}
				if (key=="Christmas") 	{key ="クリスマス";}
				if (key=="Winter") 	{key ="冬";}
				if (key=="Connecting...") 	{key="接続しています";}
				if (key=="Ball Lightning") 	{key="ボールライトニング";}
				if (key=="SWARM") 	{key="群れ";}
				if (key=="EPIDEMIC") 	{key="流行病";}
				if (key=="FLOOD") 	{key="洪水";}
				if (key=="LANDSLIDE") 	{key="土砂崩れ";}
				if (key=="EARTHQUAKE") 	{key="地震";}
				if (key=="WIND") 	{key="ハリケーン";}
				if (key=="FIRE") 	{key="火災";}
				if (key=="EXCELLENT!") 	{key="素晴らしい！";}
				if (key=="HAVING FAN?") 	{key="楽しかったですか。";}
				if (key=="PLAY THE SEQUEL") 	{key="第2部をゲームする";}

				if (key=="processing...") {key ="処理しています";}
				if (key=="Connection Failed") {key ="接続エラー";}
				if (key=="Achievements") {key ="実績";}
				if (key=="Leaderboard") {key ="記録";}
				if (key=="Sign Out") {key ="終了する";}
				if (key=="Data Protection Consent") {key ="データ保護の同意";}
				if (key=="Buy a version without ADS") {key ="広告なしバージョンを購入する";}
				if (key=="YES, I AGREE") {key ="はい、同意します";}

				if (key=="NEXT LEVEL") 	{key ="次のレベル";}	
				// Unlike most European blocks, this result contains no line break. Text authored
				// on two lines is shown as one line and depends on the label's own wrapping to
				// fit.
				if (key=="Not enough\nmoney") {key ="お金が足りません。";}
				if (key=="Confirm you\npurchase") {key ="購入を確認してください。";}
				if (key=="If you stuck\non a level\nUSE \'NEXT LEVEL\'") {key ="一つのレベルをなかなか通れない場合、「次のレベル」ボタンを押してください。";}

				// GDPR
				if (key=="We care about your privacy and data security. We keep this app free by showing ads.") {key ="弊社はお客様のプライバシーとデータセキュリティを丁寧に保護するように全力を尽くしています。当アプリはお客様に 広告を見せることによって無料に使ったいただけます。";}
				if (key=="Can we continue to use your data to tailor ads for you?") {key ="お客様のために広告を調整するためにお客様ののデータを使ってもよろしいでしょうか。";}
				if (key=="Our partners will collect data and use a unique identifier on your device to show you ads.") {key ="弊社のパートナーはデータを収集し、お客様のデバイスで一意の識別子を使用して広告を表示します。";}
				if (key=="Learn how our partners collect and use data:") {key ="パートナーがデータを収集して使用する方法はこちらです。";}

				if (key=="Life is good") {key ="今日も気持ちがいいですね。";}
				if (key=="Hmm, the dinosaurs are multiplying") {key ="うーん、恐竜が増えているんだ。";}
				if (key=="Wow, lot of them!") {key ="うわー、恐竜が多くなったんだ！";}
				if (key=="STOP!!!") {key ="やめろ！！！";}
				// For this key the Japanese block produces an empty string, so the label is blank
				// on Japanese devices. The Chinese and Korean blocks behave the same way, while
				// the other languages return a sentence.
				if (key=="Note: after egg is smashed, bees choose the nearest egg to attack") {key ="";}
				if (key=="Hint: Click on flood button again to stop the disaster") {key ="ヒント：好きな時に洪水を止めるには、もう一度洪水ボタンをクリックしてください。";}

				if (key=="Loading...") {key ="読み込み中...";}
				// This key also yields an empty string here, while the "COMING SOON!" entry below
				// returns a longer sentence.
				if (key=="NEW LEVELS AND DISASTERS") {key ="";}
				if (key=="COMING SOON!") {key ="新しいレベルと大惨事はもうすぐ公開されますよ。";}
				// "Next Levels" and "NEXT LEVEL" are separate keys because matching is
				// case-sensitive. In this block both happen to produce the same text.
				if (key=="Next Levels") {key ="次のレベル";}
				if (key=="Previous Levels") {key="前のレベル";}
				if (key=="Check out funny game") {key ="恐竜の邪悪な小さな卵を壊滅的な打撃で割るために自然災害を作りましょう！";}
				return key;
			}
			// chino (simple and TW)
			if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage==SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional) {
				if (key=="Regular") 	{key ="默認";}
				if (key=="Vikings") 	{key ="維京人";}
				if (key=="Kings") 	{key ="國王";}
				if (key=="Ninjas") 	{key ="忍者";}
				if (key=="Pirates") 	{key ="海盜";}
				if (key=="Hipsters") 	{key ="阿飛";}
				if (key=="Christmas") 	{key ="聖誕節";}
				if (key=="Winter") 	{key ="冬天";}
				if (key=="Connecting...") 	{key="正在連接……";}
				if (key=="Ball Lightning") 	{key="球狀閃電";}
				if (key=="SWARM") 	{key="蜂群";}
				if (key=="EPIDEMIC") 	{key="流行病";}
				if (key=="FLOOD") 	{key="洪水";}
				if (key=="LANDSLIDE") 	{key="坍塌";}
				if (key=="EARTHQUAKE") 	{key="地震";}
				if (key=="WIND") 	{key="颶風";}
				if (key=="FIRE") 	{key="火災";}
				if (key=="EXCELLENT!") 	{key="太棒了";}
				if (key=="HAVING FAN?") 	{key="好玩兒嗎？";}
				if (key=="PLAY THE SEQUEL") 	{key="轉到續集";}

				if (key=="processing...") {key ="正在處理……";}
				if (key=="Connection Failed") {key ="連接失敗";}
				if (key=="Achievements") {key ="成就";}
				if (key=="Leaderboard") {key ="紀錄";}
				if (key=="Sign Out") {key ="退出";}
				if (key=="Data Protection Consent") {key ="數據保護聲明";}
				if (key=="Buy a version without ADS") {key ="我要買無廣告版";}
				if (key=="YES, I AGREE") {key ="我同意";}

				if (key=="NEXT LEVEL") 	{key ="下一個水平";}	
				if (key=="Not enough\nmoney") {key ="錢不夠";}
				if (key=="Confirm you\npurchase") {key ="確認您的購買";}
				if (key=="If you stuck\non a level\nUSE \'NEXT LEVEL\'") {key ="不知道怎麼通過時，請點擊“下一個水平”按鈕";}

				// GDPR
				if (key=="We care about your privacy and data security. We keep this app free by showing ads.") {key ="我們保護您的隱私權和數據安全。我們通過廣告顯示讓您免費享受此應用程序。";}
				if (key=="Can we continue to use your data to tailor ads for you?") {key ="我們能否繼續使用您的數據，以便使廣告更適配您？";}
				if (key=="Our partners will collect data and use a unique identifier on your device to show you ads.") {key ="我們的合作夥伴將收集相應的數據，並使用您設備的唯一識別標識，以便給您顯示廣告。";}
				if (key=="Learn how our partners collect and use data:") {key ="了解我們的合作夥伴收集和使用數據的方法：";}

				// Some results in this block end with a trailing space, for example those for
				// "Life is good" and "Wow, lot of them!". The space is part of the displayed
				// string and counts toward its width.
				if (key=="Life is good") {key ="生活真美好 ";}
				if (key=="Hmm, the dinosaurs are multiplying") {key ="嗯，恐龍開始繁殖了……";}
				if (key=="Wow, lot of them!") {key ="哎呀，它們實在太多了！ ";}
				if (key=="STOP!!!") {key ="夠啦！！！";}
				if (key=="Note: after egg is smashed, bees choose the nearest egg to attack") {key ="";}
				if (key=="Hint: Click on flood button again to stop the disaster") {key ="提示：再次點擊“洪水”按鈕，以停止災害";}

				if (key=="Loading...") {key ="正在下載……";}
				if (key=="NEW LEVELS AND DISASTERS") {key ="";}
				if (key=="COMING SOON!") {key ="新的水平和災害即將來臨";}
				if (key=="Next Levels") {key ="以下水平";}
				if (key=="Previous Levels") {key="以上水平";}
				if (key=="Check out funny game") {key ="設計自然災害，以對那些兇惡的小卵子實毀失性打擊！";}
				// As in the other blocks, this return means a Chinese device never reaches the
				// fallback, even for a key this block does not list.
				return key;
			}
			// rus
			if(Application.systemLanguage==SystemLanguage.Russian){
				// Keys are always the English source text. Passing an already translated string
				// back in finds no match and returns it unchanged. Calling GetText twice on the
				// same label therefore leaves the first result in place.
				if (key=="Regular") {key ="Обычные";}
				if (key=="Vikings") {key ="Викинги";}
				if (key=="Kings") {key ="Короли";}
				if (key=="Ninjas") {key ="Ниндзя";}
				if (key=="Pirates") {key ="Пираты";}
				if (key=="Hipsters") {key ="Стиляги";}
				if (key=="Christmas") {key ="Рождество";}
				if (key=="Winter") {key ="Зима";}
				if (key=="Connecting...") {key="Подключение...";}
				if (key=="Ball Lightning") {key="Шаровая Молния";}
				if (key=="SWARM") {key="Рой";}
				if (key=="EPIDEMIC") {key="Эпидемия";}
				if (key=="FLOOD") {key="Потоп";}
				if (key=="LANDSLIDE") {key="Оползень";}
				if (key=="EARTHQUAKE") {key="Землетрясение";}
				if (key=="WIND") {key="Ураган";}
				if (key=="FIRE") {key="Пожар";}
				if (key=="EXCELLENT!") {key="ОТЛИЧНО!";}
				if (key=="HAVING FAN?") {key="ПОНРАВИЛОСЬ?";}
				if (key=="PLAY THE SEQUEL") {key="ИГРАТЬ ВО 2-Ю ЧАСТЬ";}

				if (key=="processing...") {key ="обработка...";}
				if (key=="Connection Failed") {key ="Ошибка подключения";}
				if (key=="Achievements") {key ="Достижения";}
				if (key=="Leaderboard") {key ="Рекорды";}
				if (key=="Sign Out") {key ="Выход";}
				if (key=="Data Protection Consent") {key ="Согласие На Защиту Данных";}
				if (key=="Buy a version without ADS") {key ="Купить без рекламы";}
				if (key=="YES, I AGREE") {key ="СОГЛАСЕН";}

				if (key=="NEXT LEVEL") 	{key ="СЛЕДУЮЩИЙ УРОВЕНЬ";}	
				// The "\n" breaks are kept in this translation, so the two-line layout of the
				// English key survives: "Not enough\nmoney" becomes "Не хватает\nденег".
				if (key=="Not enough\nmoney") {key ="Не хватает\nденег";}
				if (key=="Confirm you\npurchase") {key ="Подтвердите\nпокупку";}
				if (key=="If you stuck\non a level\nUSE \'NEXT LEVEL\'") {key ="Если застряли\nна уровне\nнажмите 'СЛЕДУЮЩИЙ УРОВЕНЬ'";}

				// GDPR
				if (key=="We care about your privacy and data security. We keep this app free by showing ads.") {key ="Мы заботимся о вашей конфиденциальности и безопасности данных. Мы держим это приложение бесплатно, показывая рекламу.";}
				if (key=="Can we continue to use your data to tailor ads for you?") {key ="Можем ли мы продолжать использовать ваши данные для адаптации рекламы для вас?";}
				if (key=="Our partners will collect data and use a unique identifier on your device to show you ads.") {key ="Наши партнеры будут собирать данные и использовать уникальный идентификатор на вашем устройстве, чтобы показывать вам рекламу.";}
				if (key=="Learn how our partners collect and use data:") {key ="Узнайте, как наши партнеры собирают и используют данные:";}

				if (key=="Life is good") {key ="Жизнь хороша";}
				if (key=="Hmm, the dinosaurs are multiplying") {key ="Хмм, динозавры размножаются...";}
				if (key=="Wow, lot of them!") {key ="Ух ты, их стало много!";}
				if (key=="STOP!!!") {key ="Хватит!!!";}
				if (key=="Note: after egg is smashed, bees choose the nearest egg to attack") {key ="Кстати: после того как яйцо разбилось, пчелы выбирают ближайшее яйцо для атаки";}
				if (key=="Hint: Click on flood button again to stop the disaster") {key ="Совет: Чтобы остановить наводнение в любое время, просто нажми на кнопку еще раз";}

				if (key=="Loading...") {key ="Загрузка...";}
				if (key=="NEW LEVELS AND DISASTERS") {key ="НОВЫЕ УРОВНИ И КАТАСТРОФЫ";}
				if (key=="COMING SOON!") {key ="СКОРО БУДУТ!";}
				if (key=="Next Levels") {key ="Следующие Уровни";}
				if (key=="Previous Levels") {key ="Предыдущие Уровни";}
				if (key=="Check out funny game") {key ="Создавай стихийные бедствия, чтобы нанести сокрушительный удар по злобным маленьким яйцам!";}
				return key;
			}	
			// Português
			if(Application.systemLanguage==SystemLanguage.Portuguese){
				// Identity entries such as "Regular", "Vikings" and "Ninjas" leave the English
				// word on screen for Portuguese, just as an unmatched key would.
				if (key=="Regular") {key ="Regular";}
				if (key=="Vikings") {key ="Vikings";}
				if (key=="Kings") {key ="Reis";}
				if (key=="Ninjas") {key ="Ninjas";}
				if (key=="Pirates") {key ="Piratas";}
				if (key=="Hipsters") {key ="Hipsters";}
				if (key=="Christmas") {key ="Natal";}
				if (key=="Winter") {key ="Inverno";}
				if (key=="Connecting...") {key="Conectando ...";}
				if (key=="Ball Lightning") {key="Bola de fogo";}
				if (key=="SWARM") {key="ENXAME";}
				if (key=="EPIDEMIC") {key="EPIDEMIA";}
				if (key=="FLOOD") {key="INUNDAÇÃO";}
				if (key=="LANDSLIDE") {key="Deslizamento de terras";}
				if (key=="EARTHQUAKE") {key="Terremoto";}
				if (key=="WIND") {key="Furacão";}
				if (key=="FIRE") {key="FOGO";}
				if (key=="EXCELLENT!") {key="EXCELENTE!";}
				if (key=="HAVING FAN?") {key="Você gosta disso?";}
				if (key=="PLAY THE SEQUEL") {key="JOGUE O SEQUEL";}

				if (key=="processing...") {key ="em processamento...";}
				if (key=="Connection Failed") {key ="Conexão falhada";}
				if (key=="Achievements") {key ="Conquistas";}
				if (key=="Leaderboard") {key ="Entre os melhores";}
				if (key=="Sign Out") {key ="Sair";}
				if (key=="Data Protection Consent") {key ="Consentimento de Proteção de Dados";}
				if (key=="Buy a version without ADS") {key ="Compre uma versão sem anúncios";}
				if (key=="YES, I AGREE") {key ="CONCORDO";}

				if (key=="NEXT LEVEL") {key ="PRÓXIMO NÍVEL";}
				if (key=="Not enough\nmoney") {key ="Dinheiro\ninsuficiente";}
				if (key=="Confirm you\npurchase") {key ="Confirme\nsua compra";}
				// Unlike the Spanish, German and Italian results, this one has no line breaks, so
				// the three-line key becomes a single line here.
				if (key=="If you stuck\non a level\nUSE \'NEXT LEVEL\'") {key ="Se é difícil para você, clique 'PRÓXIMO NÍVEL'";}

				// GDPR
				if (key=="We care about your privacy and data security. We keep this app free by showing ads.") {key ="Nós nos preocupamos com sua privacidade e segurança de dados. Mantemos este aplicativo gratuitamente exibindo anúncios.";}
				if (key=="Can we continue to use your data to tailor ads for you?") {key ="Podemos continuar usando seus dados para adaptar anúncios para você?";}
				if (key=="Our partners will collect data and use a unique identifier on your device to show you ads.") {key ="Nossos parceiros coletarão dados e usarão um identificador exclusivo no seu dispositivo para exibir seus anúncios.";}
				if (key=="Learn how our partners collect and use data:") {key ="Saiba como nossos parceiros coletam e usam dados:";}

				if (key=="Life is good") {key ="A vida é boa";}
				if (key=="Hmm, the dinosaurs are multiplying") {key ="Hmm, os dinossauros estão se multiplicando";}
				if (key=="Wow, lot of them!") {key ="Uau, muitos deles!";}
				if (key=="STOP!!!") {key ="PARE!!!";}
				if (key=="Note: after egg is smashed, bees choose the nearest egg to attack") {key ="Nota: após o ovo ser esmagado, as abelhas escolhem o ovo mais próximo para atacar";}
				if (key=="Hint: Click on flood button again to stop the disaster") {key ="Dica: Clique no botão de inundação novamente para parar o desastre";}

				if (key=="Loading...") {key ="Carregando...";}
				if (key=="NEW LEVELS AND DISASTERS") {key ="NOVOS NÍVEIS E DESASTRES";}
				if (key=="COMING SOON!") {key ="EM BREVE!";}
				if (key=="Next Levels") {key ="Próximos níveis";}
				if (key=="Previous Levels") {key ="Níveis Anteriores";}
				if (key=="Check out funny game") {key ="Use desastres para esmagar ovos do mal!";}
				return key;
			}
			// Español
			if (Application.systemLanguage == SystemLanguage.Spanish) {
				// "Regular" becomes "Simple" here, while Portuguese keeps "Regular" and German
				// uses "Einfach". Each block is independent, so editing one language never affects
				// another.
				if (key=="Regular") {key ="Simple";}
				if (key=="Vikings") {key ="Vikingos";}
				if (key=="Kings") {key ="Reyes";}
				if (key=="Ninjas") {key ="Ninjas";}
				if (key=="Pirates") {key ="Piratas";}
				if (key=="Hipsters") {key ="Hipsters";}
				if (key=="Christmas") {key ="Navidad";}
				if (key=="Winter") {key ="Invierno";}
				if (key=="Connecting...") {key="Conectando ...";}
				if (key=="Ball Lightning") {key="Bola de fuego";}
				if (key=="SWARM") {key="ENJAMBRE";}
				if (key=="EPIDEMIC") {key="EPIDEMIA";}
				if (key=="FLOOD") {key="INUNDAR";}
				if (key=="LANDSLIDE") {key="DESLIZAMIENTO DE TIERRA";}
				if (key=="EARTHQUAKE") {key="TERREMOTO";}
				if (key=="WIND") {key="VIENTO";}
				if (key=="FIRE") {key="FUEGO";}
				// The leading ¡ and ¿ are part of the result string and widen the label slightly
				// compared with the English key.
				if (key=="EXCELLENT!") {key="¡EXCELENTE!";}
				if (key=="HAVING FAN?") {key="¿Te gusta?";}
				if (key=="PLAY THE SEQUEL") {key="Jugar la secuela";}

				if (key=="processing...") {key ="procesando ...";}
				if (key=="Connection Failed") {key ="La conexión falló";}
				if (key=="Achievements") {key ="Logros";}
				if (key=="Leaderboard") {key ="Tabla de líderes";}
				if (key=="Sign Out") {key ="Desconectar";}
				if (key=="Data Protection Consent") {key ="Consentimiento de protección de datos";}
				if (key=="Buy a version without ADS") {key ="Comprar una versión sin anuncios";}
				if (key=="YES, I AGREE") {key ="ESTOY DE ACUERDO";}

				if (key=="NEXT LEVEL") {key ="SIGUIENTE NIVEL";}
				if (key=="Not enough\nmoney") {key ="Dinero\ninsuficiente";}
				if (key=="Confirm you\npurchase") {key ="Confirma tu\ncompra";}
				if (key=="If you stuck\non a level\nUSE \'NEXT LEVEL\'") {key ="Si te quedas atascado\nen un nivel,\nusa 'SIGUIENTE NIVEL'";}

				// GDPR
				if (key=="We care about your privacy and data security. We keep this app free by showing ads.") {key ="Nos preocupamos por su privacidad y seguridad de datos. Mantenemos esta aplicación gratuita mostrando anuncios.";}
				if (key=="Can we continue to use your data to tailor ads for you?") {key ="¿Podemos seguir utilizando sus datos para adaptar los anuncios para usted?";}
				if (key=="Our partners will collect data and use a unique identifier on your device to show you ads.") {key ="Nuestros socios recopilarán datos y utilizarán un identificador único en su dispositivo para mostrarle anuncios.";}
				if (key=="Learn how our partners collect and use data:") {key ="Conozca cómo nuestros socios recopilan y utilizan datos:";}

				if (key=="Life is good") {key ="La vida es buena";}
				if (key=="Hmm, the dinosaurs are multiplying") {key ="Hmm, los dinosaurios se multiplican.";}
				if (key=="Wow, lot of them!") {key ="Wow, muchos de ellos!";}
				if (key=="STOP!!!") {key ="¡¡¡DETENER!!!";}
				if (key=="Note: after egg is smashed, bees choose the nearest egg to attack") {key ="Nota: después de que el huevo se rompa, las abejas eligen el huevo más cercano para atacar";}
				if (key=="Hint: Click on flood button again to stop the disaster") {key ="Consejo: para detener una inundación en cualquier momento, simplemente presione nuevamente el botón.";}

				if (key=="Loading...") {key ="Cargando...";}
				if (key=="NEW LEVELS AND DISASTERS") {key ="NUEVOS NIVELES Y DESASTRES";}
				if (key=="COMING SOON!") {key ="¡PRÓXIMAMENTE!";}
				if (key=="Next Levels") {key ="Niveles siguientes";}
				if (key=="Previous Levels") {key ="Niveles anteriores";}
				if (key=="Check out funny game") {key ="¡Usa los desastres para aplastar los huevos del mal!";}
				return key;
			}
			// Deutsch
			if (Application.systemLanguage == SystemLanguage.German) {
				if (key=="Regular") {key ="Einfach";}
				if (key=="Vikings") {key ="Wikinger";}
				if (key=="Kings") {key ="Könige";}
				if (key=="Ninjas") {key ="Ninjas";}
				if (key=="Pirates") {key ="Piraten";}
				if (key=="Hipsters") {key ="Hüfthose";}
				if (key=="Christmas") {key ="Weihnachten";}
				if (key=="Winter") {key ="Winter";}
				if (key=="Connecting...") {key="Verbindung ...";}
				if (key=="Ball Lightning") {key="Kugelblitz";}
				if (key=="SWARM") {key="SCHWARM";}
				if (key=="EPIDEMIC") {key="EPIDEMIE";}
				if (key=="FLOOD") {key="FLUT";}
				if (key=="LANDSLIDE") {key="ERDRUTSCH";}
				if (key=="EARTHQUAKE") {key="ERDBEBEN";}
				if (key=="WIND") {key="WIND";}
				if (key=="FIRE") {key="FEUER";}
				if (key=="EXCELLENT!") {key="AUSGEZEICHNET!";}
				if (key=="HAVING FAN?") {key="HABEN FAN?";}
				if (key=="PLAY THE SEQUEL") {key="SPIELEN SIE DEN SEQUEL";}

				if (key=="processing...") {key ="wird bearbeitet...";}
				if (key=="Connection Failed") {key ="Verbindung fehlgeschlagen";}
				if (key=="Achievements") {key ="Erfolge";}
				if (key=="Leaderboard") {key ="Bestenliste";}
				if (key=="Sign Out") {key ="Ausloggen";}
				if (key=="Data Protection Consent") {key ="Datenschutzerklärung";}
				if (key=="Buy a version without ADS") {key ="Kaufen Sie eine Version ohne Werbung";}
				if (key=="YES, I AGREE") {key ="Stimme zu";}

				if (key=="NEXT LEVEL") {key ="NÄCHSTE EBENE";}
				if (key=="Not enough\nmoney") {key ="Nicht genug\nGeld";}
				if (key=="Confirm you\npurchase") {key ="Bestätigen Sie\nden Kauf";}
				// German keeps explicit line breaks but places them differently from the key. The
				// label shows three lines split after different words than in English.
				if (key=="If you stuck\non a level\nUSE \'NEXT LEVEL\'") {key ="Wenn es Ihnen schwer fällt,\nklicken Sie auf\n'NÄCHSTE EBENE'";}

				// GDPR
				if (key=="We care about your privacy and data security. We keep this app free by showing ads.") {key ="Wir kümmern uns um Ihre Privatsphäre und Datensicherheit. Wir halten diese App frei, indem wir Anzeigen schalten.";}
				if (key=="Can we continue to use your data to tailor ads for you?") {key ="Können wir Ihre Daten weiterhin verwenden, um Anzeigen für Sie anzupassen?";}
				if (key=="Our partners will collect data and use a unique identifier on your device to show you ads.") {key ="Unsere Partner sammeln Daten und verwenden eine eindeutige Kennung auf Ihrem Gerät, um Anzeigen zu schalten.";}
				if (key=="Learn how our partners collect and use data:") {key ="Erfahren Sie, wie unsere Partner Daten sammeln und verwenden:";}

				if (key=="Life is good") {key ="Das leben ist gut";}
				if (key=="Hmm, the dinosaurs are multiplying") {key ="Hmm, die Dinosaurier vermehren sich";}
				if (key=="Wow, lot of them!") {key ="Wow, viele von ihnen!";}
				if (key=="STOP!!!") {key ="HALT!!!";}
				if (key=="Note: after egg is smashed, bees choose the nearest egg to attack") {key ="Hinweis: Nachdem das Ei zertrümmert ist, wählen die Bienen das nächste Ei, das angegriffen werden soll";}
				if (key=="Hint: Click on flood button again to stop the disaster") {key ="Hinweis: Klicken Sie erneut auf die überflutungsschaltfläche, um die Katastrophe zu beenden";}

				if (key=="Loading...") {key ="Wird geladen...";}
				if (key=="NEW LEVELS AND DISASTERS") {key ="NEUE LEVELS UND DESASTERS";}
				if (key=="COMING SOON!") {key ="DEMNÄCHST!";}
				if (key=="Next Levels") {key ="Nächste Ebenen";}
				if (key=="Previous Levels") {key ="Vorherige Ebenen";}
				if (key=="Check out funny game") {key ="Verwenden Sie Katastrophen, um böse Eier zu zerstören!";}
				return key;
			}
			//  Italiano 
			if (Application.systemLanguage == SystemLanguage.Italian) {
				if (key=="Regular") {key ="Regolare";}
				if (key=="Vikings") {key ="Vikings";}
				if (key=="Kings") {key ="Re";}
				if (key=="Ninjas") {key ="Ninjas";}
				if (key=="Pirates") {key ="Pirati";}
				if (key=="Hipsters") {key ="Hipsters";}
				if (key=="Christmas") {key ="Natale";}
				if (key=="Winter") {key ="Inverno";}
				if (key=="Connecting...") {key="Connessione in corso ...";}
				if (key=="Ball Lightning") {key="Fulmine Globulare";}
				if (key=="SWARM") {key="SCIAME";}
				if (key=="EPIDEMIC") {key="EPIDEMICO";}
				if (key=="FLOOD") {key="ALLUVIONE";}
				if (key=="LANDSLIDE") {key="FRANA";}
				if (key=="EARTHQUAKE") {key="TERREMOTO";}
				if (key=="WIND") {key="VENTO";}
				if (key=="FIRE") {key="FUOCO";}
				if (key=="EXCELLENT!") {key="ECCELLENTE!";}
				if (key=="HAVING FAN?") {key="Ti piace?";}
				if (key=="PLAY THE SEQUEL") {key="GIOCA IL SEQUEL";}

				if (key=="processing...") {key ="in lavorazione...";}
				if (key=="Connection Failed") {key ="Connessione Fallita";}
				if (key=="Achievements") {key ="Realizzazioni";}
				if (key=="Leaderboard") {key ="Classifica";}
				if (key=="Sign Out") {key ="Disconnessione";}
				if (key=="Data Protection Consent") {key ="Consenso alla protezione dei dati";}
				if (key=="Buy a version without ADS") {key ="Acquista una versione senza pubblicità";}
				if (key=="YES, I AGREE") {key ="D'ACCORDO";}

				// The results in this block use only plain Latin text and a few accented vowels,
				// so the label's default font is used: the font swap in Start is tied to
				// Portuguese only.
				if (key=="NEXT LEVEL") {key ="LIVELLO SUCCESSIVO";}	
				if (key=="Not enough\nmoney") {key ="Non abbastanza\nsoldi";}
				if (key=="Confirm you\npurchase") {key ="Conferma\nl'acquisto";}
				if (key=="If you stuck\non a level\nUSE \'NEXT LEVEL\'") {key ="Se sei bloccato\nsu un livello\nusa 'LIVELLO SUCCESSIVO'";}

				// GDPR
				if (key=="We care about your privacy and data security. We keep this app free by showing ads.") {key ="Ci preoccupiamo della tua privacy e della sicurezza dei dati. Manteniamo questa app gratuita pubblicando annunci.";}
				if (key=="Can we continue to use your data to tailor ads for you?") {key ="Possiamo continuare a utilizzare i tuoi dati per personalizzare gli annunci per te?";}
				if (key=="Our partners will collect data and use a unique identifier on your device to show you ads.") {key ="I nostri partner raccoglieranno dati e utilizzeranno un identificativo univoco sul tuo dispositivo per mostrarti annunci.";}
				if (key=="Learn how our partners collect and use data:") {key ="Scopri come i nostri partner raccolgono e utilizzano i dati:";}

				if (key=="Life is good") {key ="La vita è bella";}
				if (key=="Hmm, the dinosaurs are multiplying") {key ="Hmm, i dinosauri si stanno moltiplicando";}
				if (key=="Wow, lot of them!") {key ="Wow, molti di loro!";}
				if (key=="STOP!!!") {key ="Fermati!!!";}
				if (key=="Note: after egg is smashed, bees choose the nearest egg to attack") {key ="Nota: dopo che l'uovo è stato distrutto, le api scelgono l'uovo più vicino per attaccare";}
				if (key=="Hint: Click on flood button again to stop the disaster") {key ="Suggerimento: clicca di nuovo sul pulsante Flood per fermare il disastro";}

				if (key=="Loading...") {key ="Caricamento in corso...";}
				if (key=="NEW LEVELS AND DISASTERS") {key ="NUOVI LIVELLI E DISASTRE";}
				if (key=="COMING SOON!") {key ="PROSSIMAMENTE!";}
				if (key=="Next Levels") {key ="Successivo livelli";}
				if (key=="Previous Levels") {key ="Livelli precedenti";}
				if (key=="Check out funny game") {key ="Usa i disastri per distruggere le uova malvagie!";}
				return key;
			}		
			// Français
			if (Application.systemLanguage == SystemLanguage.French) {
				if (key=="Regular") {key ="Ordinaire";}
				if (key=="Vikings") {key ="Les Vikings";}
				if (key=="Kings") {key ="Rois";}
				if (key=="Ninjas") {key ="Ninjas";}
				if (key=="Pirates") {key ="Les Pirates";}
				if (key=="Hipsters") {key ="Hipsters";}
				if (key=="Christmas") {key ="Noël";}
				if (key=="Winter") {key ="Hiver";}
				if (key=="Connecting...") {key="De liaison...";}
				if (key=="Ball Lightning") {key="Balle éclair";}
				if (key=="SWARM") {key="ESSAIM";}
				if (key=="EPIDEMIC") {key="ÉPIDÉMIE";}
				if (key=="FLOOD") {key="INONDER";}
				if (key=="LANDSLIDE") {key="GLISSEMENT DE TERRAIN";}
				if (key=="EARTHQUAKE") {key="TREMBLEMENT DE TERRE";}
				if (key=="WIND") {key="VENT";}
				if (key=="FIRE") {key="FEU";}
				if (key=="EXCELLENT!") {key="EXCELLENT!";}
				if (key=="HAVING FAN?") {key="Avez-vous l'aimez?";}
				if (key=="PLAY THE SEQUEL") {key="JOUER LA SEQUELLE";}

				if (key=="processing...") {key ="Le processus est en cours...";}
				if (key=="Connection Failed") {key ="La connexion a échoué";}
				if (key=="Achievements") {key ="Réalisations";}
				if (key=="Leaderboard") {key ="Classement";}
				if (key=="Sign Out") {key ="Déconnexion";}
				if (key=="Data Protection Consent") {key ="Consentement à la protection des données";}
				if (key=="Buy a version without ADS") {key ="Acheter une version sans publicité";}
				if (key=="YES, I AGREE") {key ="D'accord";}

				if (key=="NEXT LEVEL") {key ="NIVEAU SUIVANT";}
				// The French result keeps the "\n" break, so a label sized for two lines of
				// English still shows two lines here.
				if (key=="Not enough\nmoney") {key ="Pas assez\nargent";}
				if (key=="Confirm you\npurchase") {key ="Vous confirmer\nachat";}
				if (key=="If you stuck\non a level\nUSE \'NEXT LEVEL\'") {key ="Si vous êtes coincé\nsur un niveau\nUTILISEZ 'NIVEAU SUIVANT'";}

				// GDPR
				if (key=="We care about your privacy and data security. We keep this app free by showing ads.") {key ="Nous nous soucions de votre vie privée et de la sécurité de vos données. Nous maintenons cette application gratuite en affichant des annonces.";}
				if (key=="Can we continue to use your data to tailor ads for you?") {key ="Pouvons-nous continuer à utiliser vos données pour personnaliser les annonces à votre place?";}
				if (key=="Our partners will collect data and use a unique identifier on your device to show you ads.") {key ="Nos partenaires collecteront des données et utiliseront un identifiant unique sur votre appareil pour vous diffuser des annonces.";}
				if (key=="Learn how our partners collect and use data:") {key ="Découvrez comment nos partenaires collectent et utilisent les données:";}

				if (key=="Life is good") {key ="La vie est belle";}
				if (key=="Hmm, the dinosaurs are multiplying") {key ="Hmm, les dinosaures se multiplient";}
				if (key=="Wow, lot of them!") {key ="Wow, beaucoup d'entre eux!";}
				if (key=="STOP!!!") {key ="ASSEZ!!!";}
				if (key=="Note: after egg is smashed, bees choose the nearest egg to attack") {key ="Remarque: après l'abattage de l'oeuf, les abeilles choisissent l'oeuf le plus proche à attaquer";}
				if (key=="Hint: Click on flood button again to stop the disaster") {key ="Astuce: Cliquez à nouveau sur le bouton inondation pour arrêter le désastre";}

				if (key=="Loading...") {key ="Chargement...";}
				if (key=="NEW LEVELS AND DISASTERS") {key ="NOUVEAUX NIVEAUX ET CATASTROPHES";}
				if (key=="COMING SOON!") {key ="ARRIVE BIENTÔT!";}
				if (key=="Next Levels") {key ="Niveaux suivants";}
				if (key=="Previous Levels") {key ="Niveaux précédents";}
				if (key=="Check out funny game") {key ="Utilisez les catastrophes pour écraser tous les œufs!";}
				return key;
			}
			//  한국어 
			if (Application.systemLanguage == SystemLanguage.Korean) {
				if (key=="Regular") {key ="기본";}
				if (key=="Vikings") {key ="바이킹";}
				if (key=="Kings") {key ="왕";}
				if (key=="Ninjas") {key ="닌자";}
				if (key=="Pirates") {key ="해적";}
				if (key=="Hipsters") {key ="힙스터";}
				if (key=="Christmas") {key ="크리스마스";}
				if (key=="Winter") {key ="겨울";}
				if (key=="Connecting...") {key="연결 중…";}
				if (key=="Ball Lightning") {key="구상 번개";}
				if (key=="SWARM") {key="떼";}
				if (key=="EPIDEMIC") {key="전염병";}
				if (key=="FLOOD") {key="홍수";}
				if (key=="LANDSLIDE") {key="산사태";}
				if (key=="EARTHQUAKE") {key="지진";}
				if (key=="WIND") {key="허리케인";}
				if (key=="FIRE") {key="화재";}
				if (key=="EXCELLENT!") {key="훌륭합니다!";}
				if (key=="HAVING FAN?") {key="좋아했습니까?";}
				if (key=="PLAY THE SEQUEL") {key="2 부분을 플레이하기";}

				if (key=="processing...") {key ="처리 중…";}
				if (key=="Connection Failed") {key ="연결 오류";}
				if (key=="Achievements") {key ="성적";}
				if (key=="Leaderboard") {key ="리더보드";}
				if (key=="Sign Out") {key ="로그아웃";}
				if (key=="Data Protection Consent") {key ="데이터 보호에 대한 동의서";}
				if (key=="Buy a version without ADS") {key ="광고없이 구매하기";}
				if (key=="YES, I AGREE") {key ="나는 동의합니다.";}

				if (key=="NEXT LEVEL") {key ="다음 레벨";}	
				// As in the Japanese block, the money and purchase messages lose their line breaks
				// and become single lines.
				if (key=="Not enough\nmoney") {key ="돈이 충분하지 않습니다.";}
				if (key=="Confirm you\npurchase") {key ="구매를 확인하십시오";}
				if (key=="If you stuck\non a level\nUSE \'NEXT LEVEL\'") {key ="레벨에 오래 있으면 '다음 레벨' 버튼을 사용하십시오.";}

				// GDPR
				if (key=="We care about your privacy and data security. We keep this app free by showing ads.") {key ="우리는 개인 정보 및 데이터 보안을 중요하게 생각합니다. 우리는 광고를 보여줘서 본 앱을  무료로 보관합니다.";}
				if (key=="Can we continue to use your data to tailor ads for you?") {key ="광고를 맞춤 설정하기 위해 당신의 데이터를 계속 사용할 수 있는지 여부인가요?";}
				if (key=="Our partners will collect data and use a unique identifier on your device to show you ads.") {key ="우리 파트너는 광고를 보여주기 위해 데이터를 수집하고 당신의 장치에 고유한 식별자를 사용합니다.";}
				if (key=="Learn how our partners collect and use data:") {key ="우리 파트너가 데이터를 수집하고 사용하는 방법을 확인하십시오.";}

				if (key=="Life is good") {key ="인생은 좋습니다";}
				if (key=="Hmm, the dinosaurs are multiplying") {key ="흠, 공룡이 증식하고 있습니다...";}
				if (key=="Wow, lot of them!") {key ="와우, 그들의 수가 많아지고 있습니다!";}
				if (key=="STOP!!!") {key ="그만 좀 해요!!!";}
				if (key=="Note: after egg is smashed, bees choose the nearest egg to attack") {key ="";}
				if (key=="Hint: Click on flood button again to stop the disaster") {key ="권장 사항: 언제든지 홍수를 중지하려면 버튼을 다시 누르기만 하면 됩니다.";}

				if (key=="Loading...") {key ="로드 중 ...";}
				// On Korean devices this key also yields an empty string, matching the Japanese
				// and Chinese blocks.
				if (key=="NEW LEVELS AND DISASTERS") {key ="";}
				if (key=="COMING SOON!") {key ="새로운 레벨와 재해가 곧 나타날 것입니다!";}
				if (key=="Next Levels") {key ="다음 레벨";}
				if (key=="Previous Levels") {key="이전 레벨";}
				if (key=="Check out funny game") {key ="악의적인 작은 달걀에 맹렬할 타격을 가하는 자연 재해를 만드십시오!";}
				return key;
			}	
			// other languages
			if (key=="Regular") {key ="Regular";}
			if (key=="Vikings") {key ="Vikings";}
			if (key=="Kings") {key ="Kings";}
			if (key=="Ninjas") {key ="Ninjas";}
			if (key=="Pirates") {key ="Pirates";}
			if (key=="Hipsters") {key ="Hipsters";}
			if (key=="Christmas") {key ="Christmas";}
			if (key=="Winter") {key ="Winter";}
			if (key=="Connecting...") {key="Connecting...";}
			if (key=="Ball Lightning") {key="Ball Lightning";}
			if (key=="SWARM") {key="SWARM";}
			if (key=="EPIDEMIC") {key="EPIDEMIC";}
			if (key=="FLOOD") {key="FLOOD";}
			if (key=="LANDSLIDE") {key="LANDSLIDE";}
			if (key=="EARTHQUAKE") {key="EARTHQUAKE";}
			if (key=="WIND") {key="WIND";}
			if (key=="FIRE") {key="FIRE";}
			if (key=="EXCELLENT!") {key="EGGCELLENT!";}
			if (key=="HAVING FAN?") {key="HAVING FAN?";}
			if (key=="PLAY THE SEQUEL") {key="PLAY THE SEQUEL";}

			if (key=="processing...") {key ="processing...";}
			if (key=="Connection Failed") {key ="Connection Failed";}
			if (key=="Achievements") {key ="Achievements";}
			if (key=="Leaderboard") {key ="Leaderboard";}
			if (key=="Sign Out") {key ="Sign Out";}
			if (key=="Data Protection Consent") {key ="Data Protection Consent";}
			if (key=="Buy a version without ADS") {key ="Buy a version without ADS";}
			if (key=="YES, I AGREE") {key ="YES, I AGREE";}

			if (key=="NEXT LEVEL") {key ="NEXT LEVEL";}
			if (key=="Not enough\nmoney") {key ="Not enough\nmoney";}
			if (key=="Confirm you\npurchase") {key ="Confirm you\npurchase";}
			if (key=="If you stuck\non a level\nUSE \'NEXT LEVEL\'") {key ="If you stuck\non a level\nUSE \'NEXT LEVEL\'";}

			// GDPR
			if (key=="We care about your privacy and data security. We keep this app free by showing ads.") {key ="We care about your privacy and data security. We keep this app free by showing ads.";}
			if (key=="Can we continue to use your data to tailor ads for you?") {key ="Can we continue to use your data to tailor ads for you?";}
			if (key=="Our partners will collect data and use a unique identifier on your device to show you ads.") {key ="Our partners will collect data and use a unique identifier on your device to show you ads.";}
			if (key=="Learn how our partners collect and use data:") {key ="Learn how our partners collect and use data:";}

			if (key=="Life is good") {key ="Life is good";}
			if (key=="Hmm, the dinosaurs are multiplying") {key ="Hmm, the dinosaurs are multiplying...";}
			if (key=="Wow, lot of them!") {key ="Wow, lot of them!";}
			if (key=="STOP!!!") {key ="STOP!!!";}
			// Differs from the English block: here the note keeps its key wording, while English
			// devices get the reworded sentence.
			if (key=="Note: after egg is smashed, bees choose the nearest egg to attack") {key ="Note: after egg is smashed, bees choose the nearest egg to attack";}
			if (key=="Hint: Click on flood button again to stop the disaster") {key ="Hint: Click on flood button again to stop the disaster";}

			if (key=="Loading...") {key ="Loading...";}
			if (key=="NEW LEVELS AND DISASTERS") {key ="NEW LEVELS AND DISASTERS";}
			if (key=="COMING SOON!") {key ="COMING SOON!";}
			if (key=="Next Levels") {key ="Next Levels";}
			if (key=="Previous Levels") {key ="Previous Levels";}
			if (key=="Check out funny game") {key ="Check out this a brain-busting game! Use disasters and smash evil eggs!";}
			// As in every block, an unmatched key comes back unchanged. A new label shows its
			// authored text until an entry for it is added to each block that should translate it.
			return key;
		}
	}
}
