/*
 * Declares a module whose PassMessage method returns without doing anything.
 */
using UnityEngine;

public class MessageModule : ActorModule {



    public void PassMessage(int requesterId, ActorModule targetModule, System.Action action, string value) {
        

    }


}
