// Stand-in for the game's own server (not rebuilt): the endpoints of DHGlobal.GetURL that a caller in src/ reaches,
// each answering in the format its caller parses, computed from what it was sent and from what was saved to it
// (kept as GameServerState.cs says). What it has no record of, it answers as for a new player. Purchase
// verification passes only a receipt the billing stand-in signed (none unless a test paid);
// the restore, refund, black-list and coupon checks pass nothing that the real server would refuse.
// Not served (no caller reaches them): SAVE_PVP_RANK, LOAD_EXPLORE_LOBBY, LOBBY_MODE_DEL, STAGE_CHECK,
// UPDATE_URL_LINK (IELoadVersion is never started), CHECK_MASTER_KEY_VALUE, CHECK_REWARD_USER.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	public sealed partial class GameServerStandIn
	{
		const string Dir = "/db_bloodwarrior/";

		// Event settings answered by CHECK_EVENT (DHTitleManager.IEAds_EventCheck): no event by default.
		/// <summary>s3_ievent: 0 = no event, 1..8 = the lobby's event texts.</summary>
		public int EventIndex { get => s.eventIndex; set => s.eventIndex = value; }
		public string EventStartMonth { get => s.eventStartMonth; set => s.eventStartMonth = value; }
		public string EventStartDay { get => s.eventStartDay; set => s.eventStartDay = value; }
		public string EventEndMonth { get => s.eventEndMonth; set => s.eventEndMonth = value; }
		public string EventEndDay { get => s.eventEndDay; set => s.eventEndDay = value; }
		/// <summary>Above 0 turns the shop's 1+1 event on.</summary>
		public int EventOnePlusOne { get => s.eventOnePlusOne; set => s.eventOnePlusOne = value; }
		/// <summary>The current build's version, sent last in the event reply (default: the game's DHGlobal.BUNDLE_VERSION, 5).</summary>
		public int CurrentVersion { get => s.currentVersion; set => s.currentVersion = value; }

		#region for tests: what the server's operators would put in (a run writes it in the state file)
		/// <summary>Registers a coupon: kind is the reply key the game knows (p1, p2, fb, nor, c50, sp, pr), value the gems.</summary>
		public void AddCoupon(string code, string kind, int value) { lock (gate) s.coupons[code] = new Coupon { kind = kind, gems = value }; }
		/// <summary>A gem gift for GIFT_ITEM_CHECK.</summary>
		public void AddGift(int memberId, int gem) { lock (gate) Enqueue(s.gifts, memberId, "gem=" + gem); }
		/// <summary>A push gift for CHECK_PUSH_GIFT: kind "g" (value = gems) or "e" (value = equipment 1..4).</summary>
		public void AddPushGift(int memberId, string kind, int value) { lock (gate) Enqueue(s.pushGifts, memberId, kind + "=" + value); }
		/// <summary>A gem gift in the server mail box (CHECK_SERVER_MAIL_BOX).</summary>
		public void AddMail(int memberId, int gem) { lock (gate) Enqueue(s.mail, memberId, "gem=" + gem); }
		/// <summary>A PvP season reward (PVP_REWARD).</summary>
		public void AddPvpReward(string name, int gem, int gold, int key) { lock (gate) Enqueue(s.pvpRewards, name, "gem=" + gem + "&gold=" + gold + "&key=" + key); }
		/// <summary>How many reports of one kind arrived (e.g. "verify_market_in_app").</summary>
		public int ReportCount(string what) { lock (gate) return s.reports.TryGetValue(what, out List<Form> list) ? list.Count : 0; }
		#endregion

		Dictionary<string, Func<Form, string>> Endpoints()
		{
			return new Dictionary<string, Func<Form, string>>
			{
				{ Dir + "LoadEvent.php", CheckEvent },
				{ Dir + "AddLoginTable.php", AddLogin },
				{ Dir + "LoginID_Check.php", f => s.logins.ContainsKey(f.S("name")) ? "1" : "0" },
				{ Dir + "Receive_Member_Id.php", f => (++s.lastMemberId).ToString() },
				{ Dir + "AddMemIdToLoginTable.php", AddMemberId },
				{ Dir + "SaveSkillActivePassiveTable.php", f => Save(s.skillTables, f) },
				{ Dir + "aos/SaveScoreWorldRank_AOS.php", f => Save(s.worldRanks, f) },
				{ Dir + "aos/LoadScoreWorldRank_AOS.php", LoadWorldRanks },
				{ Dir + "LoadWorldRank_MyRank.php", f => MyRank(WorldOrder(), f.S("name")) },
				{ Dir + "aos/SaveTimeAttackRank_AOS.php", f => Save(s.timeAttackRanks, f) },
				{ Dir + "aos/LoadTimeAttack_RankList_AOS.php", LoadTimeAttackRanks },
				{ Dir + "LoadTimeAttack_MyRank.php", f => MyRank(TimeAttackOrder(), f.S("name")) },
				{ Dir + "aos/Load_TimeAttack_PlayerRank_AOS.php", f => Visit(s.timeAttackRanks, f.S("name"), "kill_count") },
				{ Dir + "aos/SaveExploreModeRank_AOS.php", f => Save(s.exploreRanks, f) },
				{ Dir + "aos/Load_Explore_SelectedPlayerView_AOS.php", f => Visit(s.exploreRanks, f.S("name"), "cleartime") },
				{ Dir + "aos/LoadExploreMode_RankList_AOS.php", LoadExploreRanks },
				{ Dir + "CheckMyPvPInfo.php", CheckPvpTable },
				{ Dir + "LoadScorePvpRank.php", LoadPvpRanks },
				{ Dir + "LoadPVP_MyRank.php", f => MyRank(PvpOrder(), f.S("name")) },
				{ Dir + "LoadPVPPlayerBetween.php", f => Opponents(r => Math.Abs(r.I("player_lv") - f.I("mylv")), 5) },
				{ Dir + "LoadPVPPlayerBetweenByAttackV.php", f => Opponents(r => Math.Abs(r.I("atk_score") - f.I("Attack")), f.I("Attack") / 5) },
				{ Dir + "aos/Load_Selected_PVP_Player_AOS.php", SelectPvpPlayer },
				{ Dir + "Load_PVP_PlayerDetailShow.php", PvpPlayerDetail },
				{ Dir + "Check_PVP_Reward.php", f => Dequeue(s.pvpRewards, f.S("name")) ?? "error" },
				{ Dir + "Check_ServerMailBox.php", f => Dequeue(s.mail, f.I("member_id")) ?? string.Empty },
				{ Dir + "ReceiveGiftItem.php", f => Dequeue(s.gifts, f.I("member_id")) ?? string.Empty },
				{ Dir + "check_push_event.php", f => Dequeue(s.pushGifts, f.I("member_id")) ?? string.Empty },
				{ Dir + "Check_Coupon_Number.php", CheckCoupon },
				{ Dir + "Check_Mission_Status.php", CheckMissions },
				{ Dir + "ResetMission.php", ResetMission },
				{ Dir + "AddMissionDone.php", f => Report("AddMissionDone", f, "1") },
				{ Dir + "CheckBlackList.php", CheckBlackList },
				{ Dir + "AddBlackListUser.php", f => { s.blackList.Add(f); return "1"; } },
				{ Dir + "AddBlackListCountTable.php", CountFraudPageVisit },
				{ Dir + "Skill_Cheat_Detect.php", f => Report("Skill_Cheat_Detect", f, "1") },
				// No restore record is ever kept for a character, so a restore by password finds none.
				{ Dir + "Reset_MyConditoin.php", f => "error" },
				{ Dir + "Update_Done_ResetCharacter.php", f => "0" },
				// Refunds are open to the member ids the operator lists (a request without one, as the master-key
				// panel's, is refused); each refund request is kept and granted only to a listed member.
				{ Dir + "Check_RefundList.php", f => Refundable(f) ? "1" : "0" },
				{ Dir + "Refund_GemStoreTable.php", f => Report("Refund_GemStoreTable", f, Refundable(f) ? "1" : "0") },
				// The billing stand-in is the store that confirms a receipt: only one it signed passes (none unless a test paid).
				{ Dir + "verify_market_in_app.php", f => Report("verify_market_in_app", f, Prime31.GoogleIAB.IssuedReceipt(f.S("strPurchaseData"), f.S("strSignature")) ? "1" : "0") },
				{ Dir + "AddItembuy_gem.php", f => Report("AddItembuy_gem", f, "1") },
				{ Dir + "AddItemShop.php", f => Report("AddItemShop", f, "1") },
				{ Dir + "AddTotalGem.php", f => Report("AddTotalGem", f, "1") },
				{ Dir + "AddFreeItem_Ads.php", f => Report("AddFreeItem_Ads", f, "1") },
			};
		}

		// "ievent:startMonth:startDay:endMonth:endDay:onePlusOne:version"; the title reads fields 0 to 5.
		string CheckEvent(Form f)
		{
			return string.Join(":", EventIndex, EventStartMonth, EventStartDay, EventEndMonth, EventEndDay, EventOnePlusOne, CurrentVersion);
		}

		static string Who(Form f)
		{
			string name = f.S("name");
			return name.Length > 0 ? name : "uuid:" + f.S("uuid");
		}

		Form Row(Dictionary<string, Form> table, string key)
		{
			Form row;
			if (!table.TryGetValue(key, out row))
				table[key] = row = new Form();
			return row;
		}

		// LOBBY_MODE: the login snapshot (uuid, name, gems, gold, level, progress, device ...).
		string AddLogin(Form f)
		{
			Form row = Row(s.logins, Who(f));
			foreach (KeyValuePair<string, string> field in f)
				row[field.Key] = field.Value;
			return "1";
		}

		// ADD_MEM_ID_TO_LOGINTABLE: member_id, uuid, name.
		string AddMemberId(Form f)
		{
			Form row = Row(s.logins, Who(f));
			row["uuid"] = f.S("uuid");
			row["name"] = f.S("name");
			row["mem_id"] = f.S("member_id");
			return "1";
		}

		string Save(Dictionary<string, Form> table, Form f)
		{
			if (f.S("name").Length == 0)
				return "0";
			table[f.S("name")] = f;
			return "1";
		}

		// Own rank as the callers read it: "name:rank", or only the name when unranked (shown as "-").
		static string MyRank(List<Form> order, string name)
		{
			int index = order.FindIndex(r => string.Equals(r.S("name"), name, StringComparison.OrdinalIgnoreCase));
			return index < 0 ? name : name + ":" + (index + 1);
		}

		// World rank: furthest chapter first, then the shorter time, then attack.
		List<Form> WorldOrder()
		{
			return s.worldRanks.Values.OrderByDescending(r => r.I("best_chp")).ThenBy(r => r.I("best_second"))
				.ThenByDescending(r => r.I("atk_score")).ToList();
		}

		// DHRankManager.IELoadData: '$'-separated records of 19 ':' fields, the top 50, then the asker's own rank record.
		string LoadWorldRanks(Form f)
		{
			List<Form> order = WorldOrder();
			return string.Concat(order.Take(50).Select(r => Fields(r, "name", "hm_lv", "sh_lv", "pt_lv", "sd_lv", "ft_lv", "rg_lv", "nk_lv", "wp_lv",
				"player_lv", "atk_score", "def_score", "hp", "best_chp", "best_second", "pet", "country_code", "wg_lv", "player_type") + "$"))
				+ MyRank(order, f.S("name"));
		}

		// Time attack: highest step first, then the most kills.
		List<Form> TimeAttackOrder()
		{
			return s.timeAttackRanks.Values.OrderByDescending(r => r.I("chpter")).ThenByDescending(r => r.I("kill_count")).ToList();
		}

		// UIGridInfiteRank.ReceiveData: "name:hm_lv:player_lv:kill_count:chpter:country_code:player_type$" per record.
		string LoadTimeAttackRanks(Form f)
		{
			return string.Concat(TimeAttackOrder().Take(50).Select(r =>
				Fields(r, "name", "hm_lv", "player_lv", "kill_count", "chpter", "country_code", "player_type") + "$"));
		}

		// Explore: the furthest level first, then the shortest clear time; "name:hm_lv:player_lv:cleartime:chpter:
		// country_code:player_type$" per record (DHExploreModeLobby.ReceiveData).
		string LoadExploreRanks(Form f)
		{
			return string.Concat(s.exploreRanks.Values.OrderByDescending(r => r.I("chpter")).ThenBy(r => r.I("cleartime")).Take(50).Select(r =>
				Fields(r, "name", "hm_lv", "player_lv", "cleartime", "chpter", "country_code", "player_type") + "$"));
		}

		// DHVisitTimeAttackPlayer / DHVisitExploreModePlayer: 0 name, 1-8 gear, 9 level, 10 attack, 11 defence,
		// 12 step, 13 kills or clear time, 14 pet, 15 life, 16 wing, 17 player type; empty when unknown.
		string Visit(Dictionary<string, Form> table, string name, string field13)
		{
			Form r;
			if (!table.TryGetValue(name, out r))
				return string.Empty;
			return Fields(r, "name", "hm_lv", "sh_lv", "pt_lv", "sd_lv", "ft_lv", "rg_lv", "nk_lv", "wp_lv", "player_lv", "atk_score",
				"def_score", "chpter", field13, "pet", "hp", "wg_lv", "player_type");
		}

		static string Fields(Form r, params string[] keys)
		{
			return string.Join(":", keys.Select(k => k == "name" || k == "country_code" ? r.S(k) : r.I(k).ToString()));
		}

		// PvP opponents come from the saved player snapshots (the world rank table; nothing saves a PvP table):
		// "name:level" records joined by '$', nearest first.
		string Opponents(Func<Form, int> distance, int within)
		{
			return string.Join("$", s.worldRanks.Values.Where(r => distance(r) <= within).OrderBy(distance).Take(30)
				.Select(r => Fields(r, "name", "player_lv")));
		}

		// PvP rank: the characters that opened a PvP table this season (CHECK_PVP_MYTABLE), in that order, with the
		// helmet, level and country of their rank save. The game reports no PvP result to any endpoint (SAVE_PVP_RANK
		// has no caller), so no row holds points, wins or losses and they are answered as 0.
		List<Form> PvpOrder()
		{
			int season = Season();
			return s.pvpSeasons.Where(p => p.Value == season && !p.Key.StartsWith("uuid:"))
				.Select(p => s.worldRanks.TryGetValue(p.Key, out Form r) ? r : new Form { ["name"] = p.Key }).ToList();
		}

		// DHPVPRank_UIGRID.ReceiveData: "name:hm_lv:player_lv:total_points:nwin:nlose:country_code$" per record.
		string LoadPvpRanks(Form f)
		{
			return string.Concat(PvpOrder().Take(50).Select(r =>
				Fields(r, "name", "hm_lv", "player_lv", "total_points", "nwin", "nlose", "country_code") + "$"));
		}

		// PvpLobbyEnterManager.SetEquipment: 0 name, 1-8 gear, 9 level, 10 attack, 11 defence, 12 life, 13 pet,
		// 14 wing, 15 country, 16 player type.
		string SelectPvpPlayer(Form f)
		{
			Form r;
			if (!s.worldRanks.TryGetValue(f.S("name"), out r))
				return string.Empty;
			return Fields(r, "name", "hm_lv", "sh_lv", "pt_lv", "sd_lv", "ft_lv", "rg_lv", "nk_lv", "wp_lv", "player_lv", "atk_score",
				"def_score", "hp", "pet", "wg_lv", "country_code", "player_type");
		}

		// PVPVisitManager: 0 name, 1-8 gear, 9 wing, 10 defence, 11 attack, 12 pet, 13 country, 14 level, 15 life,
		// 16 best chapter, 17 player type.
		string PvpPlayerDetail(Form f)
		{
			Form r;
			if (!s.worldRanks.TryGetValue(f.S("name"), out r))
				return string.Empty;
			return Fields(r, "name", "hm_lv", "sh_lv", "pt_lv", "sd_lv", "ft_lv", "rg_lv", "nk_lv", "wp_lv", "wg_lv", "def_score",
				"atk_score", "pet", "country_code", "player_lv", "hp", "best_chp", "player_type");
		}

		// PvP seasons turn over on Tuesdays. A table from an earlier season answers "-1" (the game then ends its
		// season locally); a new one "0"; one of this season "1".
		string CheckPvpTable(Form f)
		{
			int season = Season();
			string who = Who(f);
			int seen;
			bool known = s.pvpSeasons.TryGetValue(who, out seen);
			s.pvpSeasons[who] = season;
			return !known ? "0" : seen < season ? "-1" : "1";
		}

		static int Season() { return (DateTime.Now.Date - new DateTime(2015, 1, 6)).Days / 7; } // 2015-01-06 was a Tuesday

		// Check_RefundList and Refund_GemStoreTable: a member id the operator's refund list holds.
		bool Refundable(Form f) { return f.I("member_id") > 0 && s.refundList.Contains(f.I("member_id")); }

		// DHCouponCheck: "kind=gems" when accepted, value -1 = no such coupon, -2 = already used by this member.
		string CheckCoupon(Form f)
		{
			string code = f.S("coupon_num");
			Coupon coupon;
			if (!s.coupons.TryGetValue(code, out coupon))
				return "coupon=-1";
			string user = f.I("member_id") > 0 ? f.S("member_id") : Who(f);
			if (!s.couponsUsed.Add(code + "|" + user))
				return coupon.kind + "=-2";
			return coupon.kind + "=" + coupon.gems;
		}

		// Today's day, week (from Monday) and month numbers.
		static int[] Periods()
		{
			DateTime now = DateTime.Now;
			int day = (now.Date - new DateTime(2015, 1, 5)).Days; // 2015-01-05 was a Monday
			return new[] { day, day / 7, now.Year * 12 + now.Month };
		}

		// DHCheckHackingApp.IECHECK_MISSION_STATUS: "d=x&w=y&m=z", above 0 where that period has rolled over since the
		// last RESET_MISSION. A character seen for the first time starts in the current periods.
		string CheckMissions(Form f)
		{
			int[] now = Periods();
			int[] last;
			if (!s.missionPeriods.TryGetValue(Who(f), out last))
				s.missionPeriods[Who(f)] = last = (int[])now.Clone();
			return "d=" + (last[0] < now[0] ? 1 : 0) + "&w=" + (last[1] < now[1] ? 1 : 0) + "&m=" + (last[2] < now[2] ? 1 : 0);
		}

		// RESET_MISSION: type 1 daily, 2 weekly, 3 monthly.
		string ResetMission(Form f)
		{
			int type = f.I("type");
			if (type < 1 || type > 3)
				return "0";
			int[] now = Periods();
			int[] last;
			if (!s.missionPeriods.TryGetValue(Who(f), out last))
				s.missionPeriods[Who(f)] = last = (int[])now.Clone();
			last[type - 1] = now[type - 1];
			return "1";
		}

		// DHGlobal.IECheckBlackList: the number of locks reported for this uuid or member id (above 0 = black-listed).
		string CheckBlackList(Form f)
		{
			string uuid = f.S("uuid");
			int memberId = f.I("mem_id");
			return s.blackList.Count(r => r.I("lock_status") > 0
				&& ((uuid.Length > 0 && r.S("uuid") == uuid) || (memberId > 0 && r.I("mem_id") == memberId))).ToString();
		}

		// DHFraudPage: counts the black-listed player's visits to the fraud page; the reply is only logged.
		string CountFraudPageVisit(Form f)
		{
			string who = f.S("uuid") + "|" + f.S("name") + "|" + f.S("member_id");
			int count;
			s.fraudPageVisits.TryGetValue(who, out count);
			s.fraudPageVisits[who] = ++count;
			return count.ToString();
		}

		string Report(string what, Form f, string reply)
		{
			List<Form> list;
			if (!s.reports.TryGetValue(what, out list))
				s.reports[what] = list = new List<Form>();
			list.Add(f);
			return reply;
		}

		static void Enqueue<TKey>(Dictionary<TKey, Queue<string>> queues, TKey key, string item)
		{
			Queue<string> queue;
			if (!queues.TryGetValue(key, out queue))
				queues[key] = queue = new Queue<string>();
			queue.Enqueue(item);
		}

		static string Dequeue<TKey>(Dictionary<TKey, Queue<string>> queues, TKey key)
		{
			Queue<string> queue;
			return queues.TryGetValue(key, out queue) && queue.Count > 0 ? queue.Dequeue() : null;
		}
	}
}
