using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using Microsoft.Data.Sqlite;

/// <summary>
/// The save database: world objects, change records, player-made objects, food history, tasks,
/// hidden tasks and the training flag. Every method opens the database when it is closed and
/// creates the tables on first use. One lock guards the connection, because saving runs on a
/// background thread (PlaceManager.SyncSaveAllData) while the main thread may read.
/// </summary>
public class SqliteUtil {

	private const string DbFile = "island_save.db";

	private static readonly object dbLock = new object();
	private static SqliteConnection conn;
	// Read on the main thread only; the save thread uses the kept value.
	private static string dbPath;

	private const string Schema =
		"CREATE TABLE IF NOT EXISTS level_init (level INTEGER PRIMARY KEY, init_time INTEGER);" +
		"CREATE TABLE IF NOT EXISTS level_obj (level INTEGER, tag TEXT, wp_type REAL, scale REAL, x REAL, y REAL, z REAL," +
		" status INTEGER NOT NULL DEFAULT 0, PRIMARY KEY (level, tag));" +
		"CREATE TABLE IF NOT EXISTS change_obj (level INTEGER, tag TEXT, wp_type REAL, be_change_day INTEGER," +
		" be_relife_next_day INTEGER, new_x REAL, new_y REAL, new_z REAL, status INTEGER, PRIMARY KEY (level, tag));" +
		"CREATE TABLE IF NOT EXISTS my_save (id INTEGER PRIMARY KEY AUTOINCREMENT, level INTEGER, wp_name TEXT," +
		" x REAL, y REAL, z REAL, save_data TEXT NOT NULL DEFAULT '', last_put_day INTEGER, check_put_day INTEGER, is_end INTEGER);" +
		"CREATE TABLE IF NOT EXISTS food_history (level INTEGER, day INTEGER, meat REAL, fruit REAL, co3 REAL, PRIMARY KEY (level, day));" +
		"CREATE TABLE IF NOT EXISTS my_task (level INTEGER, ord INTEGER, " + TaskCols + ", PRIMARY KEY (level, ord));" +
		"CREATE TABLE IF NOT EXISTS finish_task (id INTEGER PRIMARY KEY AUTOINCREMENT, level INTEGER, finish_time INTEGER, " + TaskCols + ");" +
		"CREATE TABLE IF NOT EXISTS hide_task (task INTEGER PRIMARY KEY, task_end INTEGER);" +
		"CREATE TABLE IF NOT EXISTS train (id INTEGER PRIMARY KEY CHECK (id = 1), ok INTEGER, finish_time INTEGER);";

	// Task columns shared by my_task and finish_task. Enums are stored as their fixed numbers.
	private const string TaskCols = "task_type INTEGER, wp INTEGER, bt INTEGER, total_num INTEGER, current_num INTEGER," +
		" diff INTEGER, weather INTEGER, add_gold INTEGER, add_shiwu INTEGER, add_water INTEGER, add_tili INTEGER, add_health INTEGER";
	private const string TaskNames = "task_type, wp, bt, total_num, current_num, diff, weather, add_gold, add_shiwu, add_water, add_tili, add_health";
	// Placeholders for the two leading values and the TaskNames columns (see TaskArgs).
	private const string TaskMarks = "@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13";

	/// <summary>
	/// Opens the database now; the other methods open it themselves when needed.
	/// </summary>
	public static void InitDb(){
		lock (dbLock) {
			Open (true);
		}
	}

	/// <summary>
	/// Closes the database if open. The next call of any method opens it again.
	/// </summary>
	public static void CloseDb(){
		lock (dbLock) {
			if (conn != null) {
				conn.Dispose ();
				conn = null;
			}
		}
	}

	/// <summary>
	/// Finished tasks of all levels.
	/// </summary>
	public static int GetFinishTaskCount(){
		lock (dbLock) {
			SqliteConnection c = Open (true);
			using (SqliteCommand cmd = Cmd (c, null, "SELECT COUNT(*) FROM finish_task")) {
				return Convert.ToInt32 (cmd.ExecuteScalar ());
			}
		}
	}

	/// <summary>
	/// Finished tasks of all levels, newest first, with level and finishTime filled.
	/// </summary>
	public static List<TaskParam> ListMyFinishTasks(){
		List<TaskParam> list = new List<TaskParam> ();
		lock (dbLock) {
			SqliteConnection c = Open (true);
			using (SqliteCommand cmd = Cmd (c, null, "SELECT level, finish_time, " + TaskNames + " FROM finish_task ORDER BY finish_time DESC, id DESC"))
			using (SqliteDataReader r = cmd.ExecuteReader ()) {
				while (r.Read ()) {
					TaskParam p = ReadTask (r, 2);
					p.level = r.GetInt32 (0);
					p.finishTime = r.GetInt64 (1);
					list.Add (p);
				}
			}
		}
		return list;
	}

	/// <summary>
	/// The level's open tasks in board order. Finished tasks are never returned here.
	/// </summary>
	public static List<TaskParam> ListMyTasks(int level){
		List<TaskParam> list = new List<TaskParam> ();
		lock (dbLock) {
			SqliteConnection c = Open (true);
			using (SqliteCommand cmd = Cmd (c, null, "SELECT " + TaskNames + " FROM my_task WHERE level = @p0 ORDER BY ord", level))
			using (SqliteDataReader r = cmd.ExecuteReader ()) {
				while (r.Read ()) {
					list.Add (ReadTask (r, 0));
				}
			}
		}
		return list;
	}

	/// <summary>
	/// Runs on the save thread. tasks holds every task of the board, done or not: open ones
	/// (currentNum below totalNum) replace the level's board, done ones are stamped with the level
	/// and finishTime (now, yyyyMMddHHmm) and added to the finished history.
	/// </summary>
	public static void SaveMyTasks(List<TaskParam> tasks, int level){
		List<TaskParam> copy = tasks == null ? new List<TaskParam> () : new List<TaskParam> (tasks);
		DateTime now = DateTime.Now;
		long finishTime = now.Year * 100000000L + now.Month * 1000000L + now.Day * 10000L + now.Hour * 100L + now.Minute;
		lock (dbLock) {
			SqliteConnection c = Open (false);
			using (SqliteTransaction t = c.BeginTransaction ()) {
				Exec (c, t, "DELETE FROM my_task WHERE level = @p0", level);
				int ord = 0;
				for (int i = 0; i < copy.Count; i++) {
					TaskParam p = copy [i];
					if (p == null) {
						continue;
					}
					if (p.currentNum >= p.totalNum) {
						p.level = level;
						p.finishTime = finishTime;
						Exec (c, t, "INSERT INTO finish_task (level, finish_time, " + TaskNames + ") VALUES (" + TaskMarks + ")", TaskArgs (level, finishTime, p));
					} else {
						Exec (c, t, "INSERT INTO my_task (level, ord, " + TaskNames + ") VALUES (" + TaskMarks + ")", TaskArgs (level, ord, p));
						ord++;
					}
				}
				t.Commit ();
			}
		}
	}

	/// <summary>
	/// Stage of each requested hidden task, 0 where nothing is saved. Null gives an empty dictionary.
	/// </summary>
	public static Dictionary<HideTask, int> ListMyHideTasks(HideTask[] tasks){
		Dictionary<HideTask, int> map = new Dictionary<HideTask, int> ();
		if (tasks == null) {
			return map;
		}
		lock (dbLock) {
			SqliteConnection c = Open (true);
			for (int i = 0; i < tasks.Length; i++) {
				using (SqliteCommand cmd = Cmd (c, null, "SELECT task_end FROM hide_task WHERE task = @p0", (int)tasks [i])) {
					object v = cmd.ExecuteScalar ();
					map [tasks [i]] = (v == null || v is DBNull) ? 0 : Convert.ToInt32 (v);
				}
			}
		}
		return map;
	}

	/// <summary>
	/// Runs on the save thread. Writes each task's stage; tasks of other levels are kept.
	/// </summary>
	public static void SaveMyHideTasks(Dictionary<HideTask, int> hideTaskEnd){
		if (hideTaskEnd == null) {
			return;
		}
		List<KeyValuePair<HideTask, int>> copy = new List<KeyValuePair<HideTask, int>> (hideTaskEnd);
		lock (dbLock) {
			SqliteConnection c = Open (false);
			using (SqliteTransaction t = c.BeginTransaction ()) {
				foreach (KeyValuePair<HideTask, int> kv in copy) {
					Exec (c, t, "INSERT OR REPLACE INTO hide_task (task, task_end) VALUES (@p0, @p1)", (int)kv.Key, kv.Value);
				}
				t.Commit ();
			}
		}
	}

	/// <summary>
	/// Resets a level: world objects, change records, player-made objects, food history, open
	/// tasks, the init marker and the level's hidden tasks (from Constants.sceneHideTaskMap).
	/// The finished-task history is kept.
	/// </summary>
	public static void DeleteLevelData(int level){
		lock (dbLock) {
			SqliteConnection c = Open (true);
			using (SqliteTransaction t = c.BeginTransaction ()) {
				Exec (c, t, "DELETE FROM level_obj WHERE level = @p0", level);
				Exec (c, t, "DELETE FROM change_obj WHERE level = @p0", level);
				Exec (c, t, "DELETE FROM my_save WHERE level = @p0", level);
				Exec (c, t, "DELETE FROM food_history WHERE level = @p0", level);
				Exec (c, t, "DELETE FROM my_task WHERE level = @p0", level);
				Exec (c, t, "DELETE FROM level_init WHERE level = @p0", level);
				if (Constants.sceneHideTaskMap.ContainsKey (level)) {
					HideTask[] tasks = Constants.sceneHideTaskMap [level];
					for (int i = 0; i < tasks.Length; i++) {
						Exec (c, t, "DELETE FROM hide_task WHERE task = @p0", (int)tasks [i]);
					}
				}
				t.Commit ();
			}
		}
	}

	/// <summary>
	/// True once InitSaveLevelData ran for the level, until DeleteLevelData.
	/// </summary>
	public static bool IfLevelHasInit(int level){
		lock (dbLock) {
			SqliteConnection c = Open (true);
			using (SqliteCommand cmd = Cmd (c, null, "SELECT COUNT(*) FROM level_init WHERE level = @p0", level)) {
				return Convert.ToInt64 (cmd.ExecuteScalar ()) > 0;
			}
		}
	}

	/// <summary>
	/// First visit: stores the grid's regrowing objects (PlaceConstants.flushMap types only; the
	/// others come from the fresh level data on every build) and marks the level as initialised.
	/// </summary>
	public static void InitSaveLevelData(int level, Dictionary<int, Dictionary<int, List<PlaceParam>>> datas){
		lock (dbLock) {
			SqliteConnection c = Open (true);
			using (SqliteTransaction t = c.BeginTransaction ()) {
				Exec (c, t, "DELETE FROM level_obj WHERE level = @p0", level);
				Exec (c, t, "DELETE FROM change_obj WHERE level = @p0", level);
				if (datas != null) {
					foreach (Dictionary<int, List<PlaceParam>> column in datas.Values) {
						foreach (List<PlaceParam> cell in column.Values) {
							for (int i = 0; i < cell.Count; i++) {
								PlaceParam p = cell [i];
								if (p == null || p.wpTag == null || !PlaceConstants.flushMap.ContainsKey (p.wpType)) {
									continue;
								}
								Exec (c, t, "INSERT OR REPLACE INTO level_obj (level, tag, wp_type, scale, x, y, z, status) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
									level, p.wpTag, p.wpType, p.scale, p.pos.x, p.pos.y, p.pos.z, p.status);
							}
						}
					}
				}
				Exec (c, t, "INSERT OR REPLACE INTO level_init (level, init_time) VALUES (@p0, @p1)", level, DateTime.Now.Ticks);
				t.Commit ();
			}
		}
	}

	/// <summary>
	/// Saved world objects by tag, each {wpType, scale, x, y, z, status}. Also runs on the save
	/// thread, right after CloseDb.
	/// </summary>
	public static Dictionary<string, float[]> GetLevelDatas(int level){
		Dictionary<string, float[]> map = new Dictionary<string, float[]> ();
		lock (dbLock) {
			SqliteConnection c = Open (false);
			using (SqliteCommand cmd = Cmd (c, null, "SELECT tag, wp_type, scale, x, y, z, status FROM level_obj WHERE level = @p0", level))
			using (SqliteDataReader r = cmd.ExecuteReader ()) {
				while (r.Read ()) {
					map [r.GetString (0)] = new float[]{ r.GetFloat (1), r.GetFloat (2), r.GetFloat (3), r.GetFloat (4), r.GetFloat (5), r.GetInt32 (6) };
				}
			}
		}
		return map;
	}

	/// <summary>
	/// Runs on the save thread. Writes each change's status into the world object row, and the
	/// new position for moved objects of the PlaceConstants.needSaveOldPos types (a zero newPos
	/// means not moved). The change record itself is kept for ListChangeObjCanShowData.
	/// </summary>
	public static void SavingChangeData(int level, Dictionary<string, PlaceChange> changeObjs){
		if (changeObjs == null) {
			return;
		}
		List<KeyValuePair<string, PlaceChange>> copy = new List<KeyValuePair<string, PlaceChange>> (changeObjs);
		lock (dbLock) {
			SqliteConnection c = Open (false);
			using (SqliteTransaction t = c.BeginTransaction ()) {
				foreach (KeyValuePair<string, PlaceChange> kv in copy) {
					PlaceChange pc = kv.Value;
					if (kv.Key == null || pc == null) {
						continue;
					}
					Exec (c, t, "UPDATE level_obj SET status = @p0 WHERE level = @p1 AND tag = @p2", pc.status, level, kv.Key);
					if (PlaceConstants.needSaveOldPos.Contains (pc.wpType) && pc.newPos != Vector3.zero) {
						Exec (c, t, "UPDATE level_obj SET x = @p0, y = @p1, z = @p2 WHERE level = @p3 AND tag = @p4",
							pc.newPos.x, pc.newPos.y, pc.newPos.z, level, kv.Key);
					}
					Exec (c, t, "INSERT OR REPLACE INTO change_obj (level, tag, wp_type, be_change_day, be_relife_next_day, new_x, new_y, new_z, status)" +
						" VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
						level, kv.Key, pc.wpType, pc.beChangeDay, pc.beRelifeNextDay, pc.newPos.x, pc.newPos.y, pc.newPos.z, pc.status);
				}
				t.Commit ();
			}
		}
	}

	/// <summary>
	/// Change records still waiting to regrow (status 1), by tag. The caller checks the day.
	/// </summary>
	public static Dictionary<string, PlaceChange> ListChangeObjCanShowData(int level){
		Dictionary<string, PlaceChange> map = new Dictionary<string, PlaceChange> ();
		lock (dbLock) {
			SqliteConnection c = Open (true);
			using (SqliteCommand cmd = Cmd (c, null, "SELECT tag, wp_type, be_change_day, be_relife_next_day, new_x, new_y, new_z, status FROM change_obj WHERE level = @p0 AND status = 1", level))
			using (SqliteDataReader r = cmd.ExecuteReader ()) {
				while (r.Read ()) {
					PlaceChange pc = new PlaceChange ();
					pc.wpType = r.GetFloat (1);
					pc.beChangeDay = r.GetInt32 (2);
					pc.beRelifeNextDay = r.GetInt32 (3);
					pc.newPos = new Vector3 (r.GetFloat (4), r.GetFloat (5), r.GetFloat (6));
					pc.status = r.GetInt32 (7);
					map [r.GetString (0)] = pc;
				}
			}
		}
		return map;
	}

	/// <summary>
	/// Available (status 0) saved objects of the given types in the current level, by tag, the
	/// nearest to pos first and at most five.
	/// </summary>
	public static Dictionary<string, Vector3> ListMyFindThings(float[] types, Vector3 pos){
		Dictionary<string, Vector3> map = new Dictionary<string, Vector3> ();
		if (types == null || types.Length == 0) {
			return map;
		}
		List<float> wanted = new List<float> (types);
		List<KeyValuePair<string, Vector3>> found = new List<KeyValuePair<string, Vector3>> ();
		lock (dbLock) {
			SqliteConnection c = Open (true);
			using (SqliteCommand cmd = Cmd (c, null, "SELECT tag, wp_type, x, y, z FROM level_obj WHERE level = @p0 AND status = 0", GameData.gameLevel))
			using (SqliteDataReader r = cmd.ExecuteReader ()) {
				while (r.Read ()) {
					if (wanted.Contains (r.GetFloat (1))) {
						found.Add (new KeyValuePair<string, Vector3> (r.GetString (0), new Vector3 (r.GetFloat (2), r.GetFloat (3), r.GetFloat (4))));
					}
				}
			}
		}
		found.Sort ((a, b) => Vector3.Distance (a.Value, pos).CompareTo (Vector3.Distance (b.Value, pos)));
		for (int i = 0; i < found.Count && i < 5; i++) {
			map [found [i].Key] = found [i].Value;
		}
		return map;
	}

	/// <summary>
	/// The level's player-made objects in saved order. saveData is never null.
	/// </summary>
	public static List<PlaceSave> ListMySavingData(int level){
		List<PlaceSave> list = new List<PlaceSave> ();
		lock (dbLock) {
			SqliteConnection c = Open (true);
			using (SqliteCommand cmd = Cmd (c, null, "SELECT wp_name, x, y, z, save_data, last_put_day, check_put_day, is_end FROM my_save WHERE level = @p0 ORDER BY id", level))
			using (SqliteDataReader r = cmd.ExecuteReader ()) {
				while (r.Read ()) {
					PlaceSave s = new PlaceSave ();
					s.wpName = r.IsDBNull (0) ? string.Empty : r.GetString (0);
					s.x = r.GetFloat (1);
					s.y = r.GetFloat (2);
					s.z = r.GetFloat (3);
					s.saveData = r.IsDBNull (4) ? string.Empty : r.GetString (4);
					s.lastPutDay = r.GetInt32 (5);
					s.checkPutDay = r.GetInt32 (6);
					s.isEnd = r.GetInt32 (7);
					list.Add (s);
				}
			}
		}
		return list;
	}

	/// <summary>
	/// Runs on the save thread. datas is the complete current set, so it replaces the level's rows.
	/// </summary>
	public static void SavingMyData(int level, List<PlaceSave> datas){
		List<PlaceSave> copy = datas == null ? new List<PlaceSave> () : new List<PlaceSave> (datas);
		lock (dbLock) {
			SqliteConnection c = Open (false);
			using (SqliteTransaction t = c.BeginTransaction ()) {
				Exec (c, t, "DELETE FROM my_save WHERE level = @p0", level);
				for (int i = 0; i < copy.Count; i++) {
					PlaceSave s = copy [i];
					if (s == null) {
						continue;
					}
					Exec (c, t, "INSERT INTO my_save (level, wp_name, x, y, z, save_data, last_put_day, check_put_day, is_end) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
						level, s.wpName, s.x, s.y, s.z, s.saveData ?? string.Empty, s.lastPutDay, s.checkPutDay, s.isEnd);
				}
				t.Commit ();
			}
		}
	}

	/// <summary>
	/// Runs on the save thread. Keys are days; each day's values are added to what that day
	/// already has, since every save carries only what was eaten since the last one.
	/// </summary>
	public static void SaveMyFoodHistory(int level, Dictionary<int, PlaceFood> foodHistory){
		if (foodHistory == null) {
			return;
		}
		List<KeyValuePair<int, PlaceFood>> copy = new List<KeyValuePair<int, PlaceFood>> (foodHistory);
		lock (dbLock) {
			SqliteConnection c = Open (false);
			using (SqliteTransaction t = c.BeginTransaction ()) {
				foreach (KeyValuePair<int, PlaceFood> kv in copy) {
					PlaceFood f = kv.Value;
					if (f == null) {
						continue;
					}
					Exec (c, t, "INSERT INTO food_history (level, day, meat, fruit, co3) VALUES (@p0, @p1, @p2, @p3, @p4)" +
						" ON CONFLICT (level, day) DO UPDATE SET meat = meat + excluded.meat, fruit = fruit + excluded.fruit, co3 = co3 + excluded.co3",
						level, kv.Key, f.meatFoodValue, f.fruitFoodValue, f.co3FoodValue);
				}
				t.Commit ();
			}
		}
	}

	/// <summary>
	/// Saved days strictly between fromDay and toDay, the same bounds the callers use for memory.
	/// </summary>
	public static List<PlaceFood> ListMyFoodHistory(int level, int fromDay, int toDay){
		List<PlaceFood> list = new List<PlaceFood> ();
		lock (dbLock) {
			SqliteConnection c = Open (true);
			using (SqliteCommand cmd = Cmd (c, null, "SELECT meat, fruit, co3 FROM food_history WHERE level = @p0 AND day > @p1 AND day < @p2 ORDER BY day", level, fromDay, toDay))
			using (SqliteDataReader r = cmd.ExecuteReader ()) {
				while (r.Read ()) {
					PlaceFood f = new PlaceFood ();
					f.meatFoodValue = r.GetFloat (0);
					f.fruitFoodValue = r.GetFloat (1);
					f.co3FoodValue = r.GetFloat (2);
					list.Add (f);
				}
			}
		}
		return list;
	}

	/// <summary>
	/// Records that the training was finished. Nothing reads it yet.
	/// </summary>
	public static void SaveTrainPlayOK(){
		DateTime now = DateTime.Now;
		long finishTime = now.Year * 100000000L + now.Month * 1000000L + now.Day * 10000L + now.Hour * 100L + now.Minute;
		lock (dbLock) {
			SqliteConnection c = Open (true);
			Exec (c, null, "INSERT OR REPLACE INTO train (id, ok, finish_time) VALUES (1, 1, @p0)", finishTime);
		}
	}

	/// <summary>
	/// Call inside the lock. onMain reads Application.persistentDataPath again (a changed path
	/// closes the old database); the save thread passes false and uses the kept path.
	/// </summary>
	private static SqliteConnection Open(bool onMain){
		if (onMain) {
			string path = Path.Combine (Application.persistentDataPath, DbFile);
			if (conn != null && path != dbPath) {
				conn.Dispose ();
				conn = null;
			}
			dbPath = path;
		}
		if (conn == null) {
			if (dbPath == null) {
				throw new InvalidOperationException ("SqliteUtil: database path not read on the main thread yet");
			}
			SqliteConnectionStringBuilder sb = new SqliteConnectionStringBuilder ();
			sb.DataSource = dbPath;
			// No pooling, so CloseDb really closes the file.
			sb.Pooling = false;
			SqliteConnection c = new SqliteConnection (sb.ToString ());
			try {
				c.Open ();
				Exec (c, null, Schema);
			} catch {
				c.Dispose ();
				throw;
			}
			conn = c;
		}
		return conn;
	}

	// Values are bound in order as @p0, @p1, ...
	private static SqliteCommand Cmd(SqliteConnection c, SqliteTransaction t, string sql, params object[] args){
		SqliteCommand cmd = c.CreateCommand ();
		cmd.CommandText = sql;
		cmd.Transaction = t;
		for (int i = 0; i < args.Length; i++) {
			cmd.Parameters.AddWithValue ("@p" + i, args [i] ?? DBNull.Value);
		}
		return cmd;
	}

	private static void Exec(SqliteConnection c, SqliteTransaction t, string sql, params object[] args){
		using (SqliteCommand cmd = Cmd (c, t, sql, args)) {
			cmd.ExecuteNonQuery ();
		}
	}

	// Two leading values (level and ord or finish time), then the TaskNames columns.
	private static object[] TaskArgs(int level, long second, TaskParam p){
		return new object[]{ level, second, (int)p.taskType, (int)p.wp, (int)p.bt, p.totalNum, p.currentNum, p.diff, p.weather,
			p.addGoldRadish, p.addShiwu, p.addWater, p.addTili, p.addHealth };
	}

	// Reads the TaskNames columns starting at column first.
	private static TaskParam ReadTask(SqliteDataReader r, int first){
		TaskParam p = new TaskParam ();
		p.taskType = (TaskType)r.GetInt32 (first);
		p.wp = (Wuping)r.GetInt32 (first + 1);
		p.bt = (BuildThing)r.GetInt32 (first + 2);
		p.totalNum = r.GetInt32 (first + 3);
		p.currentNum = r.GetInt32 (first + 4);
		p.diff = r.GetInt32 (first + 5);
		p.weather = r.GetInt32 (first + 6);
		p.addGoldRadish = r.GetInt32 (first + 7);
		p.addShiwu = r.GetInt32 (first + 8);
		p.addWater = r.GetInt32 (first + 9);
		p.addTili = r.GetInt32 (first + 10);
		p.addHealth = r.GetInt32 (first + 11);
		return p;
	}
}
