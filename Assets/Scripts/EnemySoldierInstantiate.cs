/// <summary>
/// The deck spawner under the name level 1 looks it up by; it is EnemyInstantiateLevel2 in full.
/// </summary>
public class EnemySoldierInstantiate : EnemyInstantiateLevel2 {

}
