/*
 * Fills a scrolling shop list from server shop messages cached on the joined lobby, and turns each
 * purchase callback into a buy request relayed to the lobby. OnCashShopList builds one ruby row
 * per sale item in the cached cash shop message. OnHpShopList instead fills the single fixed heart
 * row. The tab click handlers clear the list before calling either one. When OnPurchase receives a
 * product id, it matches that id against the cached message, or against the rows on screen if no
 * message is cached, and sends the matching item code with the transaction id kept in
 * _transactionId.
 */
using UnityEngine;
using System.Security.Cryptography;
using System;
using XDR;


public class ShopControl : CaramelBehaviour {
    public UIScrollList _shopList;

    public ShopListItem _candyItem;

    public ShopListItem _heartItem;

    public GameObject _eventTag;

    /// <summary>
    /// Notice buttons that are shown only on the ruby tab, and only with the Japanese language
    /// setting; the heart tab hides them all.
    /// </summary>
    public UIButton[] _cashItemNotice;

    /// <summary>
    /// Random id drawn for each purchase callback that carries a product id, and sent with the buy
    /// request. A callback with an empty id reuses the value left by the previous call, or zero if
    /// there was none.
    /// </summary>
    long _transactionId;

    void Start()
    {
        // Start subscribes and OnDestroy unsubscribes the same method on the shared OnPurchase
        // event, so a destroyed shop stops receiving purchase callbacks.
        AddHandler(ref Caramel.instance.OnPurchase, OnPurchase);
    }

    void OnDestroy()
    {
        RemoveHandler(ref Caramel.instance.OnPurchase, OnPurchase);
    }

    /// <summary>
    /// Fills eight bytes from the cryptographic random generator and reads them as a signed 64-bit
    /// integer, so the result can be any long value, including negative values and zero.
    /// </summary>
    public static Int64 NextInt64()
    {
        var buffer = new byte[8];
        var serviceProvider = new RNGCryptoServiceProvider();
        serviceProvider.GetBytes(buffer);
        var result = BitConverter.ToInt64(buffer, 0);
        return result;
    }

    // product id는 ios에서의 key값, productID는 도메인에서 내려주는 productID인데 android로 주고 있음.
    private void OnPurchase(string goods)
    {
        Logger.Log("OnPurchase -> item name : " + goods);

        XXP_LINEDASH_V5_CashShopToC msg = GetCashShopList();

        // An empty product id falls back to the id that ShopListItem saved in Scoreboard just
        // before launching the purchase. In that case no new transaction id is drawn.
        if (goods == string.Empty)
        {
            if (Scoreboard.instance.savePurchaseLauncedProductID != string.Empty)
            {
                goods = Scoreboard.instance.savePurchaseLauncedProductID;
            }
            else
            {
                Logger.LogWarning("!!!!Warning : Lost product id");
            }
        }
        else
        {
            _transactionId = NextInt64();
        }

        if (msg != null)
        {
            Logger.LogWarning("msg != null");
            // Only the first sale item whose productID equals goods is sent. The method returns
            // right after relaying, so any later entry with the same id is ignored.
            foreach (XXP_LINEDASH_V5_CashItemInfo item in msg.saleCashItemList)
            {
                if (item != null && item.productID == goods)
                {
                    Logger.Log("Find Item in XXP_LINEDASH_CashShopToC  : item productID = " + item.productID);
                    LobbyRelay(MakeMessage(typeof(XXP_LINEDASH_V6_BuyCashItemInShopToS), "userNo", (long)caramel.user._number, "itemCode", item.itemCode, "transactionId", _transactionId));
                    return;
                }
            }

            // When nothing matches, no request is sent.
            Logger.Log("Can't Find Item in XXP_LINEDASH_CashShopToC");
        }
        else
        {
            // Without a cached message, the rows already built in _shopList are searched instead,
            // using the productID each row was given when it was created.
            Logger.LogWarning("msg == null");
            // 클라이언트에 하드코딩되어 있는 아이템으로 체크
            for (int i = 0; i < _shopList.Count; i++)
            {
                ShopListItem item = _shopList.GetItem(i) as ShopListItem;
                if (item && item.productID == goods)
                {
                    Logger.Log("Find Item in ShopListItem  : item productID = " + item.productID);
                    long itemCodeToLong = 0;
                    // Rows keep itemCode as text, so it is parsed back to long for the request. If
                    // the code cannot be parsed, the purchase stops here.
                    if (!long.TryParse(item.itemCode, out itemCodeToLong))
                    {
                        Logger.LogError("unable to parse productID = " + item.itemCode);
                        return;
                    }
                    LobbyRelay(MakeMessage(typeof(XXP_LINEDASH_V6_BuyCashItemInShopToS), "userNo", (long)caramel.user._number, "itemCode", itemCodeToLong, "transactionId", _transactionId));
                    return;
                }
            }

            Logger.Log("Can't Find Item in ShopListItem");
        }
    }

    /// <summary>
    /// Returns the cash shop message the lobby stored in _extras under its message id. It returns
    /// null when no lobby is joined, when the entry is missing, or when the stored message has
    /// another type.
    /// </summary>
    XXP_LINEDASH_V5_CashShopToC GetCashShopList()
    {
        if (caramel.joinedLobby == null)
            return null;

        IMessage msg;
        if (!caramel.joinedLobby._extras.TryGetValue(XXP_LINEDASH_V5_CashShopToC.nMsgID, out msg))
        {
            Logger.LogError("unable to find cash shop list");
            return null;
        }

        return msg as XXP_LINEDASH_V5_CashShopToC;
    }

    /// <summary>
    /// True only when a lobby is joined, the cash shop message is cached and at least one sale item
    /// has isSale set. The ruby tab uses this to decide whether to show the event tag.
    /// </summary>
    public bool isCashBackEventOn()
    {
        Lobby loby = Caramel.instance.joinedLobby;

        if (loby != null)
        {
            XXP_LINEDASH_V5_CashShopToC msg = GetCashShopList();
            if (msg == null)
                return false;
            for (int i = 0; i < msg.saleCashItemList.Count; i++)
            {
                if (msg.saleCashItemList[i].isSale)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 로비 진입하면 서버로부터 상점 메세지(XXP_LINEDASH_CashShopToC) 받음.
    /// </summary>
    public void OnCashShopList()
    {
        // The heart row is hidden first. If the message is missing, the method offers a reconnect
        // and returns, leaving the list as the caller left it.
        _heartItem.gameObject.SetActive(false);
        XXP_LINEDASH_V5_CashShopToC cashShopListMsg = GetCashShopList();
        if (cashShopListMsg == null)
        {
            ShowRetryConnectQuestion();
            return;
        }

        Logger.LogWarning("itemcount = " + cashShopListMsg.saleCashItemList.Count);

        int idx = 0;
        foreach (XXP_LINEDASH_V5_CashItemInfo item in cashShopListMsg.saleCashItemList)
        {
            // Each row is a new copy of the _candyItem template added to the list. It is tagged
            // Ruby so its buy button takes the in-app purchase path.
            ShopListItem shopItem = _shopList.CreateItem(_candyItem.gameObject) as ShopListItem;
            shopItem.category = ShopListItem.Category.Ruby;
            shopItem.itemCode = item.itemCode.ToString();
            shopItem.productID = item.productID;
            Logger.LogWarning("ITEM PRODUCT ID" + item.productID);
            shopItem._quantity.Text = item.count.ToString();

            Vector3 plusImagePosition = shopItem._bonusRuby.transform.localPosition;
            // Places the bonus label 5 units to the right of where the quantity text ends. For
            // example, a quantity at x = 20 with width 40 puts the bonus at x = 65.
            plusImagePosition.x = shopItem._quantity.transform.localPosition.x + shopItem._quantity.TotalWidth + 5f;
            shopItem._bonusRuby.transform.localPosition = plusImagePosition;
            // The bonus shown is the sum of the regular and cash-back bonus counts; for example,
            // 10 and 5 give "+15".
            shopItem._bonusRuby.Text = "+" +  (item.bonusCount + item.cashBackBonusCount).ToString();
            shopItem._bonusCoin.Text = item.bonusCoin.ToString();
            // The Japanese setting shows yen with group separators and no decimals. Any other
            // language shows dollars with format "#,###.##", so 1234.5 becomes "$1,234.5".
            shopItem._price.Text = (GlobalText.lang == SystemLanguage.Japanese) ?  "¥" + item.priceJPY.ToString("N0") : "$" + item.priceUSD.ToString("#,###.##");
            Logger.Log("item.isSale = " + item.isSale);


            // Turns on exactly one randomly chosen star per row; the integer overload of Range
            // excludes the upper bound, so index stays within the array.
            int index = UnityEngine.Random.Range(0, shopItem._stars.Length);
            for (int i = 0; i < shopItem._stars.Length; i++)
            {
                shopItem._stars[i].SetActive(i == index);
            }

            if (LobbyControl.instance._luckybagEvent.eventOn)
            {
                shopItem._eventMark.gameObject.SetActive(true);
                // The row position picks the event level animation, clamped to the last one. With
                // three animations, rows 0, 1 and 2 each get their own level, and every later row
                // reuses the third.
                shopItem._eventLevel.PlayAnim(Mathf.Clamp(idx, 0, shopItem._eventLevel.textureAnimations.Length - 1));
            }
            else
            {
                shopItem._eventMark.gameObject.SetActive(false);
            }

            Logger.Log("item.priceUSD = " + item.priceUSD);


            idx++;
        }

        foreach (UIButton itemNotice in _cashItemNotice)
        {
            itemNotice.gameObject.SetActive(GlobalText.lang == SystemLanguage.Japanese);
        }
        _eventTag.SetActive(isCashBackEventOn());
    }

    /// <summary>
    /// Same lookup as GetCashShopList, but for the heart shop message.
    /// </summary>
    XXP_LINEDASH_HPShopToC GetHeartShopToC()
    {
        if (caramel.joinedLobby == null)
            return null;

        IMessage msg;
        if (!caramel.joinedLobby._extras.TryGetValue(XXP_LINEDASH_HPShopToC.nMsgID, out msg))
        {
            Logger.LogError("unable to find HPShopToC");
            return null;
        }

        return msg as XXP_LINEDASH_HPShopToC;
    }

    public void OnHpShopList()
    {
        XXP_LINEDASH_HPShopToC heartShopMsg = GetHeartShopToC();

        if (heartShopMsg == null)
            return;

        Logger.LogWarning("itemcount = " + heartShopMsg.saleHPItemList.Count);

        _heartItem.gameObject.SetActive(true);
        // Every entry writes into the one _heartItem row, so after the loop it holds the last
        // entry's code, count and price. The "X" prefix on the quantity is what
        // ShopListItem.VerifyExceedHearts strips before parsing.
        foreach (XXP_LINEDASH_HPItemInfo item in heartShopMsg.saleHPItemList)
        {
            // 구매 처리 시 필요한 정보들 저장
            _heartItem.category = ShopListItem.Category.Heart;
            _heartItem.itemCode = item.itemCode.ToString();
            _heartItem._quantity.Text = "X" + item.count;
            _heartItem._price.Text = item.price_cash.ToString();
        }

        foreach (UIButton itemNotice in _cashItemNotice)
        {
            itemNotice.gameObject.SetActive(false);
        }

        _eventTag.SetActive(false);
    }

    // Unity:Event:OnClick
    public void OnHeartTabClicked()
    {
        // Both tab handlers move the panel to the same fixed local position, then empty the list
        // and lay it out again before refilling it, so rows from one tab do not remain on the
        // other.
        gameObject.transform.localPosition = new Vector3(-320f, -480f, 101f);

        _shopList.ClearList(true);
        _shopList.RepositionItems();
        OnHpShopList();
    }

    // Unity:Event:OnClick
    public void OnRubyTabClicked()
    {
        gameObject.transform.localPosition = new Vector3(-320f, -480f, 101f);

        _shopList.ClearList(true);
        _shopList.RepositionItems();
        OnCashShopList();
    }

    // Unity:Event:OnClick
    void OnSpecificGoodsLawGuide()
    {
        // Opens a legal notice page chosen by server zone and language. Non-Japanese settings get
        // a different page per zone, while the Japanese page is the same in both zones.
        if (caramel.controller._serverZone == CaramelController.ServerZone.REAL)   
            caramel.controller.LaunchWeb("特定商品取引法の表記", (GlobalText.lang == SystemLanguage.Japanese) ? 
                "http://line.naver.jp/ebiz_rules/ja/" : 
                "http://hsp.touch.hangame.co.jp/help/notice/index.nhn?m=read&bbsid=1784&docid=3379116&fdate=0&fcate=0&ftitle=1");
        else
            caramel.controller.LaunchWeb("特定商品取引法の表記", (GlobalText.lang == SystemLanguage.Japanese) ? 
                "http://line.naver.jp/ebiz_rules/ja/" : 
                "http://alpha-hsp.touch.hangame.co.jp/help/notice/index.nhn?m=read&bbsid=2466&docid=52479&fdate=0&fcate=0&ftitle=1");
    }

    // Unity:Event:OnClick
    void OnFundingLawGuide()
    {
        // Unlike the other guide, each of the four zone and language combinations opens a
        // different page.
        if (caramel.controller._serverZone == CaramelController.ServerZone.REAL)
            caramel.controller.LaunchWeb("資金決済法に基づく表示", (GlobalText.lang == SystemLanguage.Japanese) ?
                "http://hsp.touch.hangame.co.jp/help/notice/index.nhn?m=read&bbsid=1785&docid=3379047&fdate=0&fcate=0&ftitle=1" :
                "http://hsp.touch.hangame.co.jp/help/notice/index.nhn?m=read&bbsid=1784&docid=3379112&fdate=0&fcate=0&ftitle=1");
        else
            caramel.controller.LaunchWeb("資金決済法に基づく表示", (GlobalText.lang == SystemLanguage.Japanese) ?
                "http://alpha-hsp.touch.hangame.co.jp/help/notice/index.nhn?m=read&bbsid=2467&docid=52469&fdate=0&fcate=0&ftitle=1" :
                "http://alpha-hsp.touch.hangame.co.jp/help/notice/index.nhn?m=read&bbsid=2466&docid=52476&fdate=0&fcate=0&ftitle=1");
    }
}
