// Starts the game: each line "<frames> [key ...]" holds those keys for that many frames.
using System;
using System.Linq;
using static GameScene;

// These words are passed on as held keys; "head" is accepted too, but it only sets a flag.
string[] keys = { "left", "right", "up", "down", "jump" };
Load();
int frame = 0;
string line;
while((line = Console.ReadLine()) != null){
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // A blank line, a count that is not a non-negative number, or any unknown word prints the
    // usage and leaves the scene untouched.
    if(words.Length == 0 || !int.TryParse(words[0], out int frames) || frames < 0 || words.Skip(1).Any(w => w != "head" && !keys.Contains(w))){
        Console.WriteLine("expected: <frames> [left|right|up|down|jump|head ...]");
        continue;
    }
    // With |= the flag stays on once any line names "head".
    movement.growHead |= words.Contains("head");
    // With 0 frames nothing runs and only the state is printed.
    Run(frames, words.Skip(1).Where(keys.Contains).ToArray());
    frame += frames;
    Console.WriteLine($"frame {frame}: player {body.position} velocity {body.velocity} facing {body.transform.rotation.forward} inTheAir {movement.inTheAir}; head {head.localScale}; nose {nose.transform.localScale}");
    Console.WriteLine($"  world {world.position} scale {world.localScale}; hill {hill.transform.localScale} jumps {hill.jumpCount}; asset {asset.transform.localScale}; camera {camera.position} facing {camera.rotation.forward}");
}
