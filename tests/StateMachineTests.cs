using System.Collections.Generic;
using peldador.Utils.StateMachine;
using Xunit;

/// <summary>
/// StateMachine with prioritary and plain states.
/// </summary>
public class StateMachineTests
{
    /// <summary>
    /// A state that logs its name and completes itself through the machine AddState gave it.
    /// </summary>
    private class SelfCompletingState : ObjectState<List<string>>
    {
        public SelfCompletingState() : base(null)
        {
        }

        public override void RunState(List<string> owner)
        {
            owner.Add("self");
            StateMachine.NotifyCompletion("self");
        }
    }

    private static DelegateState<List<string>> Logging(string name)
    {
        return new DelegateState<List<string>>(owner => owner.Add(name));
    }

    /// <summary>
    /// A prioritary state holds later states in a queue until its completion; plain states pass on at once.
    /// </summary>
    [Fact]
    public void PrioritaryStateQueuesUntilCompletion()
    {
        List<string> log = new List<string>();
        StateMachine<List<string>> machine = new StateMachine<List<string>>(log);
        machine.AddState("intro", true, Logging("intro"));
        machine.AddState("menu", false, Logging("menu"));
        machine.AddState("game", false, Logging("game"));
        machine.AddState("self", true, new SelfCompletingState());

        machine.SetState("intro");
        machine.SetState("menu");
        machine.SetState("game");
        Assert.Equal(new[] { "intro" }, log);

        machine.NotifyCompletion("intro");
        Assert.Equal(new[] { "intro", "menu", "game" }, log);

        machine.SetState("self");
        machine.SetState("menu");
        Assert.Equal(new[] { "intro", "menu", "game", "self", "menu" }, log);
        Assert.Equal("menu", machine.RunningStateKey);
    }
}
