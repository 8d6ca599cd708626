// Replacement of the in-house Utility framework (not available), written from this game's callers: the update loop.
using System.Collections.Generic;

namespace Utility.UpdaterSystem
{
    // Anything an Updater or an UpdateContext can update (FSMs, general objects, task updaters, performers).
    public interface IUpdateTarget
    {
        void Update(UpdateContext context);
    }

    // The step handed down to update targets; dt is already scaled by the time scales above.
    public class UpdateContext
    {
        public float dt;

        // Updates a child target with this step.
        public void Update(IUpdateTarget target) => target?.Update(this);
    }

    public class Updater
    {
        private readonly UpdateContext m_context = new UpdateContext();

        public List<IUpdateTarget> TargetList { get; } = new List<IUpdateTarget>();

        public float TimeScale { get; set; } = 1f;

        // Updates the targets with dt * TimeScale; a target removed during the pass is not updated.
        public void Update(float dt)
        {
            m_context.dt = dt * TimeScale;
            foreach (var target in TargetList.ToArray())
                if (TargetList.Contains(target))
                    target.Update(m_context);
        }

        // Updates one more target with the step of the last Update.
        public void UpdateTarget(IUpdateTarget target) => target.Update(m_context);
    }
}
