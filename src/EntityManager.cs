/*
 * A lazily created single registry maps entity IDs to live entities; BaseGameEntity adds itself in
 * Awake and removes itself in OnDestroy, and an unknown ID looks up as null.
 */
using System.Collections.Generic;

/// <summary>
/// Map from entity ID to the live BaseGameEntity, used by MessageDispatcher to find receivers.
/// </summary>
public class EntityManager
{
    private Dictionary<long, BaseGameEntity> mEntityMap = new Dictionary<long, BaseGameEntity>();

    private static EntityManager msInstance = null;

    private EntityManager()
    {
    }

    public static EntityManager Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new EntityManager();
            }
            return msInstance;
        }
    }

    public void RegisterEntity(BaseGameEntity entity)
    {
        // Assigning by index replaces any entity already under this ID instead of throwing as Add
        // would.
        mEntityMap[entity.ID] = entity;
    }

    public BaseGameEntity GetEntityFromID(long id)
    {
        BaseGameEntity entity;
        mEntityMap.TryGetValue(id, out entity);
        return entity;
    }

    public void RemoveEntity(BaseGameEntity entity)
    {
        mEntityMap.Remove(entity.ID);
    }
}
