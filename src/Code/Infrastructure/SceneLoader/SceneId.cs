/*
 * Scene keys matched by SceneInfo assets and the scene loader.
 */
using Code.Infrastructure.Generators;

namespace Code.Infrastructure.SceneLoader
{
    [SceneIdEnum]
    public enum SceneId
    {
        Testing = 0,
        FirstTestingSegment = 1,
        SecondTestingSegment = 2,
    }
}
