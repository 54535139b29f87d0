/// <summary>
/// Holds one entity for a widget; UpdateData always stores it but calls the overridable updateData
/// only for non-null values.
/// </summary>
public abstract class EntityWidget<Entity> : WidgetsSetuper
{
    protected Entity entity;

    public virtual void UpdateData(Entity entity)
    {
        this.entity = entity;
        if (entity != null)
        {
            updateData(entity);
        }
    }

    public Entity GetEntity()
    {
        return this.entity;
    }

    protected virtual void updateData(Entity entity)
    {
        this.entity = entity;
    }
}
