/*
 * Holds compile-time string constants: achievement identifiers named by orb counts, plus one
 * application package name, with no logic or state.
 */
namespace GooglePlayGamesConstance { 
 public static class constance 
{ 
 /// <summary>
 /// Being const, these values are compiled into every assembly that uses them, so changing one
 /// needs those callers rebuilt.
 /// </summary>
 public const string achievement_30_orbs = "ACHIEVEMENT_ID_30_ORBS";
 public const string achievement_60_orbs = "ACHIEVEMENT_ID_60_ORBS";
 public const string achievement_20_orbs = "ACHIEVEMENT_ID_20_ORBS";
 public const string achievement_50_orbs = "ACHIEVEMENT_ID_50_ORBS";
 public const string package_name = "com.fensalor.firstflight";
 public const string achievement_40_orbs = "ACHIEVEMENT_ID_40_ORBS";

 
} 
}
