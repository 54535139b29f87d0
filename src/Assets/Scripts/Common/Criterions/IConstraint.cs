/*
 * A constraint with a single bool check, IsConstraints.
 */
namespace Assets.Scripts.Common.Criterions
{
    public interface IConstraint
    {
        bool IsConstraints();
    }
}
