/*
 * Resolves localized text by key. When the server master database has a ClientLocalizedStrings
 * table, that table is the only source. When the table is null, the two embedded JSON tables are
 * used instead, parsed lazily and cached per language. A found string has literal backslash-n
 * sequences turned into newlines and numbered placeholders such as {1} filled from the caller's
 * parameters, then passes through MessageVariable.Convert. A key that no source holds comes back
 * as the key wrapped in braces, with isValidKey false and a logged warning.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SimpleJSON;

public class FoxLocalization
{
    /// <summary>
    /// Only jpn selects the Japanese embedded table; eng, deu, fra and spa all fall back to the
    /// English one. The values also serve as keys of the parse cache.
    /// </summary>
    public enum Language
    {
        eng = 0,
        jpn = 1,
        deu = 2,
        fra = 3,
        spa = 4
    }

    /// <summary>
    /// Embedded Japanese table, shaped as ClientLocalizedStrings holding lang and a localized
    /// object of key-to-text pairs. Placeholders like {1} and {2} are 1-based indexes into the
    /// parameters given to GetKey, and newlines are stored as escaped \n sequences.
    /// </summary>
    public const string PRELOADED_TEXT_JPN = "{\"ClientLocalizedStrings\":{\"lang\":\"jpn\",\"localized\":{\"Footer.BackButton\":\"戻る\",\"ShopMenu.PlayerExtend\":\"選手保有枠拡張\",\"Download.CreateAccount\":\"アカウントを作成しています。\",\"Download.ProgressComplete\":\"{1}/{2}MB\",\"Download.Loading\":\"進行中\",\"TeamDeck.SubPlayers\":\"サブ選手\",\"PlayerMenu.Training\":\"選手育成\",\"Download.ConnectingToServer\":\"サーバに接続しています。\",\"MatchMenu.QuestLeague\":\"シーズン\",\"Pentagon.Shoot\":\"シュート\",\"Home.Navigator\":\"ナビゲーターの台詞がここに表示されます。\\nナビゲーターの台詞がここに表示されます。\\nナビゲーターの台詞がここに表示されます。\\nナビゲーターの台詞が表示されます。\",\"Download.DownloadingData\":\"サーバーからデータをダウンロードしています。\",\"TeamMenu.PlayerManagement\":\"監督画面\",\"TeamMenu.TeamDeck\":\"チーム編成\",\"MatchMenu.Exhibition\":\"チャレンジ\",\"Pentagon.Dribble\":\"ドリブル\",\"Footer.GoButton\":\"決定\",\"Pentagon.Pass\":\"パス\",\"TeamDeck.ReservePlayers\":\"リザーブ選手\",\"Download.NowDownloading\":\"ダウンロード中です\\nしばらくお待ちください\",\"Download.DownloadFinished\":\"ダウンロード成功\",\"Download.LogInSuccess\":\"ログインしました。\",\"ShopMenu.Coin\":\"サッカーコイン購入\",\"Home.Scroll\":\"テキストがスクロールしてながれています。\",\"Download.GettingInfo\":\"サーバーから情報を取得しています。\",\"Footer.SortButton\":\"ソート\",\"Pentagon.Physical\":\"フィジカル\",\"PlayerMenu.Transfer\":\"移籍\",\"Pentagon.Defense\":\"ディフェンス\",\"PlayerList.SortText\":\"すべて・編成順・フィルター\",\"Download.LogIn\":\"ログインしています。\",\"Download.CellularConfirm.Message\":\"WiFi接続ではないため、通信料金が発生する可能性があります。\\nダウンロードを続行しますか?\",\"Download.CellularConfirm.Title\":\"ダウンロード確認\",\"Common.Licence01\":\"CONTOSO PLAY™ FABRIKAM サッカー プライムスターズ ©2016 Contoso Games Inc. Contoso Games, CONTOSO PLAY and the CONTOSO PLAY logo are trademarks of Contoso Games Inc.\",\"Common.Licence02\":\"OFFICIAL FABRIKAM LICENSED PRODUCT. © FABRIKAM and FABRIKAM's Official Licensed Product Logo are copyrights and/or trademarks of FABRIKAM. All rights reserved. Manufactured under license by Contoso Games Inc. The use of real player names and likenesses is authorized by Tailspin Players Guild Ltd.\",\"Common.Yes\":\"はい\",\"Common.No\":\"いいえ\",\"Common.Ok\":\"OK\",\"Common.Back\":\"戻る\",\"Common.QuitTitle\":\"終了確認\",\"Common.QuitMessage\":\"アプリを終了してもよろしいですか？\",\"Title.Start\":\"ゲームスタート\",\"Title.Restore\":\"引き継ぎ\",\"Title.Option.CacheClear.Explanation\":\"ゲームが開始できない等の症状が発生し、キャッシュクリア などを行っても症状が改善しない場合は、下記「メールでのお問い合わせ」より、状況を記載の上、ご連絡ください。\",\"Title.Option.Email.Label\":\"お問い合わせ\",\"Title.Option.Email.Title\":\"メールでのお問い合わせ\",\"Title.Option.GameId.Label\":\"ゲーム内ID\",\"Title.Option.Email.Explanation\":\"・内容や状況により、ご回答までの日数をいただく場合があります。\\n・ご意見、ご要望への個別の返答は行っておりません。ご了承ください。\\n・ご意見ご要望以外の問題で、数日経過しても返信がない場合は、返信メールを受信できていない可能性があります。お手数ですが、迷惑メールフィルタの設定や差出元アドレスなどをご確認いただき、再度ご連絡ください。\",\"Title.Option.CacheClear.Label\":\"キャッシュクリア\",\"Account.Confirm\":\"ゲームデータ引き継ぎ完了\",\"Account.PasswordComplete\":\"パスワードの設定が完了しました。\",\"Account.RestoreComplete\":\"ゲームデータの引き継ぎが完了しました。\",\"Account.SetPasswordTitle\":\"引き継ぎ用パスワード設定\",\"Account.SetPasswordText\":\"引き継ぎ用パスワード（8文字以上）を設定してください。\",\"Account.RestoreTitle\":\"データ引き継ぎ\",\"Account.RestoreText\":\"ゲーム内IDと、設定したパスワード（8文字以上）を入力してください。\",\"Account.GameId.Title\":\"ゲーム内ID\",\"Account.Password.Title\":\"パスワード\",\"Http.Error.Disabled.Message\":\"サーバに接続できません。インターネット接続を確認して、もう一度お試しください。\",\"Http.Error.JsonParse.Message\":\"ダウンロードデータに異常がありました。\",\"Http.Error.Maintenance.Message\":\"現在、サーバーメンテナンス中です。\",\"Http.Error.NoData.Message\":\"データのダウンロードに失敗しました。\",\"Http.Error.Server.Message\":\"サーバー内部エラーが発生しました。\",\"Http.Error.Timeout.Message\":\"サーバからの応答がありません。\",\"Http.Error.InvalidVersion.Message\":\"新しいバージョンがあります。アプリの更新をお願いします。\",\"Http.Error.Title\":\"ネットワークエラー\",\"Http.Error.Title.API_VERSION_INVALID\":\"バージョンエラー\",\"Http.Error.Title.DEVICE_TRANSFER_INVALID_CONTEXT\":\"入力エラー\",\"Http.Error.Title.DEVICE_TRANSFER_PASSWORD_MISMATCH\":\"入力エラー\",\"Http.Error.Title.EVENT_CONDITION_NOT_MEET\":\"イベントエラー\",\"Http.Error.Title.EVENT_NOT_ACTIVE\":\"イベントエラー\",\"Http.Error.Title.EVENT_NOT_JOINED\":\"イベントエラー\",\"Http.Error.Title.FEATURE_DISABLED\":\"サーバエラー\",\"Http.Error.Title.FRIEND_REQUESTS_RECEIVED_LIMIT\":\"フレンド申請エラー\",\"Http.Error.Title.FRIEND_REQUESTS_RECEIVED_LIMIT_OTHER_USER\":\"フレンド申請エラー\",\"Http.Error.Title.FRIEND_REQUESTS_SENT_LIMIT\":\"フレンド申請エラー\",\"Http.Error.Title.FRIEND_SIZE_LIMIT\":\"フレンド申請エラー\",\"Http.Error.Title.FRIEND_SIZE_LIMIT_OTHER_USER\":\"フレンド申請エラー\",\"Http.Error.Title.GACHA_LIMIT_REACHED\":\"ガチャエラー\",\"Http.Error.Title.INCORRECT_DECK_CONFIGURATION\":\"ログインエラー\",\"Http.Error.Title.INPUT_TOO_SHORT\":\"入力エラー\",\"Http.Error.Title.INSUFFICIENT_BANK_BALANCE\":\"コイン不足\",\"Http.Error.Title.INSUFFICIENT_ITEMS_BALANCE\":\"アイテム不足\",\"Http.Error.Title.INSUFFICIENT_POINTS_BALANCE\":\"試合チケット不足\",\"Http.Error.Title.INVALID_FRIEND_OPERATION\":\"入力エラー\",\"Http.Error.Title.INVALID_INPUT\":\"入力エラー\",\"Http.Error.Title.INVALID_UID\":\"入力エラー\",\"Http.Error.Title.JSON_PARSE_ERROR\":\"ネットワークエラー\",\"Http.Error.Title.LIMIT_REACHED\":\"入力エラー\",\"Http.Error.Title.MAINTENANCE\":\"メンテナンス中\",\"Http.Error.Title.MASTER_DATA_VERSION_INVALID\":\"データバージョンエラー\",\"Http.Error.Title.NETWORK_DISABLED\":\"サーバ接続エラー\",\"Http.Error.Title.NO_MIGRATION_REPORT\":\"データ引き継ぎエラー\",\"Http.Error.Title.PVP_INVALID_STATE\":\"サーバエラー\",\"Http.Error.Title.PVP_UNAVAILABLE\":\"サーバ処理中\",\"Http.Error.Title.RECEIPT_ALREADY_USED\":\"サーバエラー\",\"Http.Error.Title.RECEIPT_INVALID\":\"サーバエラー\",\"Http.Error.Title.RELOGIN\":\"サーバエラー\",\"Http.Error.Title.RETRY\":\"サーバエラー\",\"Http.Error.Title.SERIAL_CODE_ALREADY_USED\":\"入力エラー\",\"Http.Error.Title.SERIAL_CODE_MULTIPLE_CLAIM_RESTRICTION\":\"入力エラー\",\"Http.Error.Title.SERIAL_CODE_WRONG_CODE\":\"入力エラー\",\"Http.Error.Title.SERVER_BUSY\":\"サーバエラー\",\"Http.Error.Title.SERVER_ERROR\":\"サーバエラー\",\"Http.Error.Title.SERVICE_NOT_AVAILABLE\":\"サーバエラー\",\"Http.Error.Title.TIMEOUT\":\"サーバタイムアウト\",\"Http.Error.Title.UNSUFFICIENT_TRAINING_POINTS\":\"トレーニングポイント不足\",\"Http.Error.Title.UNSUPPORTED_DEVICE\":\"入力エラー\",\"Http.Error.Title.USER_ALREADY_EXISTS\":\"入力エラー\",\"Http.Error.Title.USER_BANNED\":\"アカウントロック\",\"Http.Error.Title.USER_DOES_NOT_EXIST\":\"入力エラー\",\"Http.Error.Title.USER_NOT_AUTHORIZED\":\"入力エラー\",\"Http.Error.Title.USER_NULL\":\"サーバエラー\",\"Http.Error.Title.USER_VERSION_INCORRECT\":\"バージョンエラー\",\"Http.Error.ToStore.Title\":\"アプリ更新\",\"Http.Error.Unknown.Message\":\"レスポンスが入っていません\",\"Home.OtherMenu.Help.Version\":\"ver {1}\",\"Maintenance.Close.Label\":\"閉じる\",\"Maintenance.Title\":\"メンテナンス中\",\"Option.CacheClearConfirm.Title\":\"キャッシュクリア実行確認\",\"Option.CacheClearConfirm.Message\":\"このゲームのキャッシュをクリアしてゲームタイトル画面に戻り、再度必要なゲームデータのダウンロードをおこないます。(キャッシュをクリアすることで、セーブデータが消えることはありません)\\n\\nキャッシュクリアをおこないますか？\",\"Option.Support.Email.Address\":\"support@example.com\",\"Option.Support.Email.Body\":\"お問い合わせ内容: ゲームID：%ClientId%\",\"Option.Support.Email.Title\":\"不具合に関するお問い合わせ\",\"Option.Support.Email.BodyNoClientId\":\"お問い合わせ内容: \",\"Common.ErrorTitle\":\"エラー\",\"Common.QuitTitle\":\"終了確認\",\"Common.QuitMessage\":\"アプリを終了してもよろしいですか？\"}}}";
    /// <summary>
    /// Embedded English table with the same shape and keys. It is used for every language other
    /// than jpn while the server table is unavailable.
    /// </summary>
    public const string PRELOADED_TEXT_ENG = "{\"ClientLocalizedStrings\":{\"lang\":\"eng\",\"localized\":{\"Footer.BackButton\":\"Back\",\"ShopMenu.PlayerExtend\":\"Increase Player Limit\",\"Download.CreateAccount\":\"Creating account...\",\"Download.ProgressComplete\":\"{1}/{2}MB\",\"Download.Loading\":\"In Progress\",\"TeamDeck.SubPlayers\":\"Subs\",\"PlayerMenu.Training\":\"Train Players\",\"Download.ConnectingToServer\":\"Connecting to server...\",\"MatchMenu.QuestLeague\":\"League\",\"Pentagon.Shoot\":\"Shooting\",\"Home.Navigator\":\"Did you know that different coaches can have different contract periods?\",\"Download.DownloadingData\":\"Downloading data from the server...\",\"TeamMenu.PlayerManagement\":\"Team Management\",\"TeamMenu.TeamDeck\":\"Manage Team\",\"MatchMenu.Exhibition\":\"Challenge\",\"Pentagon.Dribble\":\"Dribbling\",\"Footer.GoButton\":\"Confirm\",\"Pentagon.Pass\":\"Passing\",\"TeamDeck.ReservePlayers\":\"Reserves\",\"Download.NowDownloading\":\"Downloading...\\nPlease wait.\",\"Download.DownloadFinished\":\"Download complete!\",\"Download.LogInSuccess\":\"Login successful!\",\"ShopMenu.Coin\":\"Buy Soccer Coins\",\"Home.Scroll\":\"Scroll\",\"Download.GettingInfo\":\"Retrieving data from server...\",\"Footer.SortButton\":\"Sort\",\"Pentagon.Physical\":\"Physical\",\"PlayerMenu.Transfer\":\"Trade\",\"Pentagon.Defense\":\"Defense\",\"PlayerList.SortText\":\"All - In Team - Filter\",\"Download.LogIn\":\"Logging in...\",\"Download.CellularConfirm.Message\":\"You may be charged connection fees if you are not connected to a Wi-Fi network.\\nAre you sure you want to continue with the download?\",\"Download.CellularConfirm.Title\":\"Confirm Download\",\"Common.Licence01\":\"CONTOSO PLAY™ FABRIKAM Soccer: Prime Stars ©2016 Contoso Games Inc. Contoso Games, CONTOSO PLAY and the CONTOSO PLAY logo are trademarks of Contoso Games Inc.\",\"Common.Licence02\":\"OFFICIAL FABRIKAM LICENSED PRODUCT. © FABRIKAM and FABRIKAM's Official Licensed Product Logo are copyrights and/or trademarks of FABRIKAM. All rights reserved. Manufactured under license by Contoso Games Inc. The use of real player names and likenesses is authorized by Tailspin Players Guild Ltd.\",\"Common.Yes\":\"Yes\",\"Common.No\":\"No\",\"Common.Ok\":\"OK\",\"Common.Back\":\"Back\",\"Common.QuitTitle\":\"Confirmation\",\"Common.QuitMessage\":\"Are you sure you want to exit the app?\",\"Title.Start\":\"Start Game\",\"Title.Restore\":\"Restore\",\"Title.Option.CacheClear.Explanation\":\"If you are unable to start the app, please clear your device's cache using the button below.\",\"Title.Option.Email.Label\":\"Contact Us\",\"Title.Option.Email.Title\":\"Support\",\"Title.Option.GameId.Label\":\"In-Game ID\",\"Title.Option.Email.Explanation\":\"If you are still unable to start the app due to recurring errors even after clearing the cache, please contact us using the form below. It may take some time for us to respond depending on your issue.\\nPlease understand we do not respond to individual feature requests or comments on the app.\\nIf you still haven't received a response to your issue after waiting several days, please check your email's spam folder and filter settings before trying to reach us again.\",\"Title.Option.CacheClear.Label\":\"Clear Cache\",\"Account.Confirm\":\"Account Restored\",\"Account.PasswordComplete\":\"Your password has been set.\",\"Account.RestoreComplete\":\"Your account has been restored.\",\"Account.SetPasswordTitle\":\"Set Restore Password\",\"Account.SetPasswordText\":\"Please enter a password for restoring\\nyour account (must be 8 characters or more).\",\"Account.RestoreTitle\":\"Restore Account\",\"Account.RestoreText\":\"Please enter an In-Game ID and password (must be 8 characters or more).\",\"Account.GameId.Title\":\"In-Game ID\",\"Account.Password.Title\":\"Password\",\"Http.Error.Disabled.Message\":\"Could not connect to the network. Please try again after making sure your settings are correct.\",\"Http.Error.JsonParse.Message\":\"Corrupted download data was found.\",\"Http.Error.Maintenance.Message\":\"The server is currently undergoing maintenance.\",\"Http.Error.NoData.Message\":\"Data failed to download.\",\"Http.Error.Server.Message\":\"A server error has occurred.\",\"Http.Error.Timeout.Message\":\"The server did not respond.\",\"Http.Error.InvalidVersion.Message\":\"A new version is available. Please update your application.\",\"Http.Error.Title\":\"Network Error\",\"Http.Error.Title.API_VERSION_INVALID\":\"Version Error\",\"Http.Error.Title.DEVICE_TRANSFER_INVALID_CONTEXT\":\"Input Error\",\"Http.Error.Title.DEVICE_TRANSFER_PASSWORD_MISMATCH\":\"Input Error\",\"Http.Error.Title.EVENT_CONDITION_NOT_MEET\":\"Event Error\",\"Http.Error.Title.EVENT_NOT_ACTIVE\":\"Event Error\",\"Http.Error.Title.EVENT_NOT_JOINED\":\"Event Error\",\"Http.Error.Title.FEATURE_DISABLED\":\"Server Error\",\"Http.Error.Title.FRIEND_REQUESTS_RECEIVED_LIMIT\":\"Friend Request Error\",\"Http.Error.Title.FRIEND_REQUESTS_RECEIVED_LIMIT_OTHER_USER\":\"Friend Request Error\",\"Http.Error.Title.FRIEND_REQUESTS_SENT_LIMIT\":\"Friend Request Error\",\"Http.Error.Title.FRIEND_SIZE_LIMIT\":\"Friend Request Error\",\"Http.Error.Title.FRIEND_SIZE_LIMIT_OTHER_USER\":\"Friend Request Error\",\"Http.Error.Title.GACHA_LIMIT_REACHED\":\"Scout Error\",\"Http.Error.Title.INCORRECT_DECK_CONFIGURATION\":\"Login Error\",\"Http.Error.Title.INPUT_TOO_SHORT\":\"Input Error\",\"Http.Error.Title.INSUFFICIENT_BANK_BALANCE\":\"Insufficient Coins\",\"Http.Error.Title.INSUFFICIENT_ITEMS_BALANCE\":\"Insufficient Items\",\"Http.Error.Title.INSUFFICIENT_POINTS_BALANCE\":\"Insufficient Match Tickets\",\"Http.Error.Title.INVALID_FRIEND_OPERATION\":\"Input Error\",\"Http.Error.Title.INVALID_INPUT\":\"Input Error\",\"Http.Error.Title.INVALID_UID\":\"Input Error\",\"Http.Error.Title.JSON_PARSE_ERROR\":\"Network Error\",\"Http.Error.Title.LIMIT_REACHED\":\"Input Error\",\"Http.Error.Title.MAINTENANCE\":\"Maintenance Ongoing\",\"Http.Error.Title.MASTER_DATA_VERSION_INVALID\":\"Data Version Error\",\"Http.Error.Title.NETWORK_DISABLED\":\"Server Connection Error\",\"Http.Error.Title.NO_MIGRATION_REPORT\":\"Data Transfer Error\",\"Http.Error.Title.PVP_INVALID_STATE\":\"Server Error\",\"Http.Error.Title.PVP_UNAVAILABLE\":\"Server Maintenance In Progress\",\"Http.Error.Title.RECEIPT_ALREADY_USED\":\"Server Error\",\"Http.Error.Title.RECEIPT_INVALID\":\"Server Error\",\"Http.Error.Title.RELOGIN\":\"Server Error\",\"Http.Error.Title.RETRY\":\"Server Error\",\"Http.Error.Title.SERIAL_CODE_ALREADY_USED\":\"Input Error\",\"Http.Error.Title.SERIAL_CODE_MULTIPLE_CLAIM_RESTRICTION\":\"Input Error\",\"Http.Error.Title.SERIAL_CODE_WRONG_CODE\":\"Input Error\",\"Http.Error.Title.SERVER_BUSY\":\"Server Error\",\"Http.Error.Title.SERVER_ERROR\":\"Server Error\",\"Http.Error.Title.SERVICE_NOT_AVAILABLE\":\"Server Error\",\"Http.Error.Title.TIMEOUT\":\"Server Timeout\",\"Http.Error.Title.UNSUFFICIENT_TRAINING_POINTS\":\"Insufficient TP\",\"Http.Error.Title.UNSUPPORTED_DEVICE\":\"Input Error\",\"Http.Error.Title.USER_ALREADY_EXISTS\":\"Input Error\",\"Http.Error.Title.USER_BANNED\":\"Account Locked\",\"Http.Error.Title.USER_DOES_NOT_EXIST\":\"Input Error\",\"Http.Error.Title.USER_NOT_AUTHORIZED\":\"Input Error\",\"Http.Error.Title.USER_NULL\":\"Server Error\",\"Http.Error.Title.USER_VERSION_INCORRECT\":\"Version Error\",\"Http.Error.ToStore.Title\":\"Update App\",\"Http.Error.Unknown.Message\":\"There was no response.\",\"Home.OtherMenu.Help.Version\":\"ver {1}\",\"Maintenance.Close.Label\":\"Close\",\"Maintenance.Title\":\"Maintenance Ongoing\",\"Option.CacheClearConfirm.Title\":\"Clear Cache\",\"Option.CacheClearConfirm.Message\":\"By clearing the game's cache you will return to the Title screen, where any necessary game data will be downloaded again. Clearing the cache does not delete save data.\\n\\nAre you sure you want to clear the cache?\",\"Option.Support.Email.Address\":\"support@example.com\",\"Option.Support.Email.Body\":\"Issue - Game ID: %ClientId%\",\"Option.Support.Email.Title\":\"Support Request\",\"Option.Support.Email.BodyNoClientId\":\"Your query: \",\"Common.ErrorTitle\":\"Error\",\"Common.QuitTitle\":\"Confirmation\",\"Common.QuitMessage\":\"Are you sure you want to exit the app?\"}}}";

    public const string LANGUAGE_KEY = "Language";

    /// <summary>
    /// Parsed embedded tables, one entry per Language. An entry is filled on the first lookup for
    /// that language and kept for the life of the process; nothing in this class removes entries.
    /// </summary>
    private static Dictionary<Language, JSONNode> preloadedJsonNode = new Dictionary<Language, JSONNode>();

    /// <summary>
    /// Reads a key from the embedded tables. Returns null when the key is absent or its value is
    /// the empty string, which GetKey then treats as a missing translation.
    /// </summary>
    private static string GetPreDownloadKey(Language language, string key)
    {
        // Parsing happens at most once per language. deu, fra and spa each parse and cache their
        // own copy of the English text rather than sharing eng's entry.
        if (!preloadedJsonNode.ContainsKey(language))
        {
            string text = (language != Language.jpn) ? PRELOADED_TEXT_ENG : PRELOADED_TEXT_JPN;
            preloadedJsonNode[language] = JSON.Parse(text);
        }
        JSONNode jSONNode = preloadedJsonNode[language];
        // Checks that the key exists before reading it, so an absent key falls through to the null
        // return.
        if (jSONNode["ClientLocalizedStrings"]["localized"][key] != null)
        {
            // ToString gives the JSON-serialized form of the value, with surrounding quotes and
            // with newlines escaped again. This is why GetKey later replaces the two-character
            // backslash-n sequence.
            string text2 = jSONNode["ClientLocalizedStrings"]["localized"][key].ToString();
            // Strips the surrounding quotes. The serialized Back is 6 characters including quotes,
            // and Substring(1, 4) yields Back. An empty value serializes as just two quotes, fails
            // this length test and is reported as missing.
            if (text2.Length > 2)
            {
                return text2.Substring(1, text2.Length - 2);
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the localized text for key, or the key in braces when it is missing. isValidKey
    /// tells the two apart, since the placeholder is still a usable string. The language argument
    /// only matters while the server table is null.
    /// </summary>
    public static string GetKey(Language language, string key, out bool isValidKey, string[] parameters = null)
    {
        ProfilerUtility.BeginSample("FoxLocalization::GetKey()");
        ServerMasterDatabase database = ServerMasterData.GetDatabase();
        string text = null;
        // Source selection: the embedded tables are used only when the server table is null. Once
        // the server table exists, a key missing from it is reported missing even if the embedded
        // tables hold it.
        if (database.ClientLocalizedStrings == null)
        {
            text = GetPreDownloadKey(language, key);
        }
        else if (database.ClientLocalizedStrings.localized.ContainsKey(key))
        {
            // Server-side text is used as stored, without the quote stripping the embedded path
            // needs.
            text = database.ClientLocalizedStrings.localized[key];
        }
        if (text != null)
        {
            // Applies to both sources. The two-character sequence backslash-n becomes a real
            // newline before parameters are inserted, so a parameter value containing that
            // sequence is left as is.
            text = text.Replace("\\n", "\n");
            // Without parameters, placeholders such as {1} stay in the text verbatim.
            // ConvertParameters runs only for a non-empty array.
            if (parameters != null && parameters.Length != 0)
            {
                // This nested profiler sample is closed before the outer one. Each return path
                // below closes the outer sample exactly once, so any new return must do the same
                // to keep samples balanced.
                ProfilerUtility.BeginSample("FoxLocalization::GetKey() Replace parameters");
                text = ConvertParameters(text, parameters).ToString();
                ProfilerUtility.EndSample();
            }
            isValidKey = true;
            // Runs after parameter substitution, so inserted parameter values also pass through
            // MessageVariable.Convert.
            text = MessageVariable.Convert(text);
            ProfilerUtility.EndSample();
            return text;
        }
        // For a missing key, the returned text is the key in braces; for example, Title.Start
        // becomes {Title.Start}, so the gap shows on screen instead of blank text.
        text = "{" + key + "}";
        isValidKey = false;
        Torravan.DebugUtils.LogWarning("Missing translation: " + text);
        ProfilerUtility.EndSample();
        return text;
    }

    /// <summary>
    /// Makes a single pass over str with two buffers: stringBuilder collects the output and
    /// stringBuilder2 the text between a { and its }. flag is true while literal text is being
    /// copied. On }, the collected text is parsed as an integer n and replaced by parameters[n -
    /// 1]; for example, {1}/{2}MB with 3 and 10 becomes 3/10MB. Text between braces that does not
    /// parse, such as {abc}, is dropped along with its braces. An unclosed { drops everything after
    /// it.
    /// </summary>
    private static StringBuilder ConvertParameters(string str, string[] parameters)
    {
        StringBuilder stringBuilder = new StringBuilder();
        StringBuilder stringBuilder2 = new StringBuilder();
        bool flag = true;
        int length = str.Length;
        for (int i = 0; i < length; i++)
        {
            char c = str[i];
            if (flag)
            {
                if (c == '{')
                {
                    // Resets the index buffer for each new placeholder, so text from an earlier
                    // placeholder cannot leak into this one.
                    StringBuilderExtensions.Clear(stringBuilder2);
                    flag = false;
                }
                else
                {
                    stringBuilder.Append(c);
                }
            }
            else if (c == '}')
            {
                int num = 0;
                // int.TryParse with default styles accepts surrounding spaces and a sign, so { 2 }
                // also selects the second parameter. An index of 0 or below fails the assertion.
                // An index below 1 or above parameters.Length makes parameters[num - 1] throw
                // IndexOutOfRangeException.
                if (int.TryParse(stringBuilder2.ToString(), out num))
                {
                    // The assertion message carries the whole template and every parameter, joined
                    // by commas.
                    Torravan.DebugUtils.Assert(num >= 1, "str=" + str + ", parameters=" + string.Join(",", parameters));
                    stringBuilder.Append(parameters[num - 1]);
                }
                // Returns to literal copying whether or not the placeholder was recognised.
                flag = true;
            }
            else
            {
                // A { inside braces is not special: it is added to the index buffer, which then
                // fails to parse, so the whole span is dropped.
                stringBuilder2.Append(c);
            }
        }
        return stringBuilder;
    }
}
