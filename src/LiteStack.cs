/*
 * Stack of T built on a List and an index that marks the top. Popped slots are reset to default
 * and reused by later pushes instead of being removed from the list.
 */
using System;
using System.Collections.Generic;
 
 public class LiteStack<T>
 {
 	private int idx=0;
 	private List<T> stack=new List<T>();
 	public LiteStack(){}
 	public void Push(T obj){
 		idx+=1;
 		// The list grows only when the new top is past every slot used so far. On an empty stack,
 		// Pop and Peek return default(T).
 		if(idx > stack.Count)
 			stack.Add(obj);
        else
            stack[idx-1] = obj;
 	}
 	public T Pop(){
        T item = Peek();
 		if(idx>0){
            idx-=1;
            stack[idx] = default(T);
 		}
        return item;
 	}
    public T Peek(){
        if(idx > 0)
            return stack[idx - 1];
        else
            return default(T);
    }
 	public int Count{
 		get{return idx;}
 	}

 	public void Clear(){
 		stack.Clear();idx=0;//Does not need to set elements to default
 	}
 }
public class LiteStack : LiteStack<object> {}
