// The host's part of the start, as Unity does it: build the project container from PapaInstaller,
// wait for the Testing level, then step frames and print what the level holds.
using System;
using System.Diagnostics;
using System.Threading;
using Code.Game;
using Code.Game.Gameplay.Player;
using Code.Infrastructure.Camera;
using Reflex.Core;
using UnityEngine;

const float frameTime = 0.02f;

var builder = new ContainerBuilder();
new GameObject("ProjectScope").AddComponent<PapaInstaller>().InstallBindings(builder);
var container = builder.Build();

var wait = Stopwatch.StartNew();
PlayerMovementController player;
while (!(player = UnityEngine.Object.FindObjectOfType<PlayerMovementController>()))
{
    if (wait.Elapsed > TimeSpan.FromSeconds(10))
        throw new TimeoutException("The Testing level did not start");
    Thread.Sleep(10);
}

var cameraStateMachine = container.Resolve<CameraStateMachine>();
var camera = cameraStateMachine.Camera;
Console.WriteLine($"Camera mode: {cameraStateMachine.CurrentState}");
Console.WriteLine($"Camera: orthographic {camera.orthographic} (size {camera.orthographicSize}), field of view {camera.fieldOfView}, " +
                  $"clip {camera.nearClipPlane}..{camera.farClipPlane}, clear flags {camera.clearFlags}");

for (var frame = 0; frame <= 150; frame++)
{
    if (frame % 25 == 0)
        Console.WriteLine($"Frame {frame}: player at {player.transform.position}");
    Time.deltaTime = frameTime;
    player.Motor.Simulate(frameTime);
}
