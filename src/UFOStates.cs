/*
 * Gives the saucer its states: idle does nothing, while firing and rotating each finish their work
 * in one Act and then request their completion transition from the saucer.
 */
using UnityEngine;

public class IdleState : FSMState {
    public IdleState(UFOControl ufo) : base(StateID.Idle, ufo) { }
}

public class FiringState : FSMState {
    public FiringState(UFOControl ufo) : base(StateID.Firing, ufo) { }

    public override void Act() {
        var turret = ufo.getTurret();
        turret.rotation = ufo.calSwingQua(ufo.transform.rotation);
        var bullet = ufo.getBulletControl()[ufo.nextBulletIndex].transform;
        bullet.position = turret.position;
        bullet.rotation = turret.rotation;
        // The pool index wraps: with bulletNum 3, bullet 2 is followed by bullet 0 again.
        ufo.nextBulletIndex = (ufo.nextBulletIndex + 1) % ufo.bulletNum;
        ufo.BuildUp += 0.3f;
        ufo.SetTransition(Transition.FireComplete);
    }
}

public class RotatingState : FSMState {
    public RotatingState(UFOControl ufo) : base(StateID.Rotating, ufo) { }

    public override void Act() {
        ufo.transform.rotation = ufo.calRotateQua();
        ufo.SetTransition(Transition.RotateComplete);
    }
}
