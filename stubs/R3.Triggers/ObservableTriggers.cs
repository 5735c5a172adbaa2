// Stand-in for R3's Unity triggers (R3.Triggers): OnDestroyAsObservable fires once when the
// component's GameObject is destroyed.
using UnityEngine;

namespace R3.Triggers
{
    public static class ObservableTriggerExtensions
    {
        public static Observable<Unit> OnDestroyAsObservable(this Component component)
        {
            var subject = new Subject<Unit>();
            component.gameObject.OnDestroyed += () =>
            {
                subject.OnNext(Unit.Default);
                subject.OnCompleted();
            };
            return subject;
        }
    }
}
